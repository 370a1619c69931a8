using System.Collections.Generic;
using UnityEngine;

namespace Runner
{
    /// <summary>
    /// The track: lays the scene's segments end to end and keeps the pools of pickups and of the
    /// pickup effect.
    /// </summary>
    public class RLevel : MonoBehaviour
    {
        public static RLevel myAddress;

        public List<RStec> listStec = new List<RStec>();

        public RObject prefabRObject;

        public MoveUpApple prefabAppleExplosion;

        /// <summary>
        /// The level triggers passed in this run.
        /// </summary>
        [HideInInspector]
        public int NumberStec;

        private List<RObject> poolRObject = new List<RObject>();

        private List<MoveUpApple> listAppleExplosion = new List<MoveUpApple>();

        private RStec lastStec;

        void Awake()
        {
            myAddress = this;
        }

        /// <summary>
        /// Starts the track again: every segment disabled, then the first four laid end to end from
        /// the level's own position.
        /// </summary>
        public void ResetDataGame()
        {
            NumberStec = 0;
            foreach (RStec stec in listStec)
            {
                stec.DisableStec();
                stec.gameObject.SetActive(false);
            }
            lastStec = null;
            for (int i = 0; i < 4; i++)
            {
                PlaceStec(listStec[i]);
            }
        }

        /// <summary>
        /// Lays a free segment, picked at random, after the last one; when none is free, the one
        /// furthest behind is taken.
        /// </summary>
        public void Create()
        {
            List<RStec> free = listStec.FindAll(s => !s.isUsed);
            RStec stec;
            if (free.Count > 0)
            {
                stec = free[Random.Range(0, free.Count)];
            }
            else
            {
                stec = listStec[0];
                foreach (RStec s in listStec)
                {
                    if (s.transform.position.x < stec.transform.position.x)
                    {
                        stec = s;
                    }
                }
                stec.DisableStec();
            }
            PlaceStec(stec);
        }

        private void PlaceStec(RStec _stec)
        {
            Vector3 position = transform.position;
            if (lastStec != null)
            {
                position = new Vector3(lastStec.transform.position.x + lastStec.Length, position.y, position.z);
            }
            _stec.transform.position = position;
            _stec.gameObject.SetActive(true);
            _stec.InitStec();
            lastStec = _stec;
        }

        public RObject InstanceRObject()
        {
            if (poolRObject.Count > 0)
            {
                RObject pooled = poolRObject[poolRObject.Count - 1];
                poolRObject.RemoveAt(poolRObject.Count - 1);
                return pooled;
            }
            return Object.Instantiate(prefabRObject);
        }

        public void DestroyRObject(RObject _object)
        {
            _object.isActive = false;
            _object.gameObject.SetActive(false);
            poolRObject.Add(_object);
        }

        public MoveUpApple InstanceAppleExplosion()
        {
            MoveUpApple apple = listAppleExplosion.Find(a => !a.gameObject.activeSelf);
            if (apple == null)
            {
                apple = Object.Instantiate(prefabAppleExplosion);
                listAppleExplosion.Add(apple);
            }
            return apple;
        }
    }
}
