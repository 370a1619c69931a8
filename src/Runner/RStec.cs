/*
 * A level segment that places pickups at marked points. Awake moves every point tagged Bomb, Apple
 * or Bonus out of PointBonus into a private list, so PointBonus keeps only the untagged points.
 * InitStec takes one pooled RObject from RLevel for each tagged point and picks its type from the
 * point's tag and LevelStec. DisableStec returns those objects to RLevel. isStecInit and isUsed
 * are both set on init and cleared on disable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Runner
{
    public class RStec : MonoBehaviour
    {
        public int Length;

        public int LevelStec = 1;

        /// <summary>
        /// Counts the tagged points. It is zero before Awake has run.
        /// </summary>
        public int MinNumberBonus
        {
            get
            {
                return PointMandatoryBonus.Count;
            }
        }

        /// <summary>
        /// After Awake this holds only points without a Bomb, Apple or Bonus tag.
        /// </summary>
        public List<Transform> PointBonus = new List<Transform>();

        private List<Transform> PointMandatoryBonus = new List<Transform>();

        private List<RObject> listBonus = new List<RObject>();

        private Transform myTransform;

        private RPlayer mc_RPlayer;

        public bool isStecInit;

        public bool isUsed;

        private float StopDistance = 5;

        // Use this for initialization  
        private void Awake()
        {
            myTransform = GetComponent<Transform>();

            // Needs an object tagged Player with an RPlayer component in the scene when the
            // segment wakes.
            mc_RPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<RPlayer>();

            foreach (Transform pb in PointBonus)
            {
                if (pb.tag == "Bomb" || pb.tag == "Apple" || pb.tag == "Bonus")
                {
                    PointMandatoryBonus.Add(pb);
                }
            }

            // Removal happens in a second loop because changing PointBonus while the first foreach
            // walks it would throw.
            foreach (Transform pmb in PointMandatoryBonus)
            {
                PointBonus.Remove(pmb);
            }
        }

        private void Start()
        {
            // Adds the segment Length to the base value of 5.
            StopDistance += Length;
        }

        /// <summary>
        /// Should be paired with DisableStec. A second call first would append another set of
        /// objects to listBonus.
        /// </summary>
        public void InitStec()
        {
            isStecInit = true;
            isUsed = true;
            InitRObjects();
        }

        public void DisableStec()
        {
            isStecInit = false;
            isUsed = false;
            RemoveAllRObject();
        }

        public void InitRObjects()
        {
            if (MinNumberBonus > 0)
            {
                foreach (Transform MPB in PointMandatoryBonus)
                {
                    RObject tmpRObject = RLevel.myAddress.InstanceRObject();
                    tmpRObject.transform.position = MPB.position;

                    // Apple points take the stronger getCurrBonusGame type and Bonus points take
                    // getCurrAppleGame. Bomb animators get speed 0 and stay on their first frame.
                    if (MPB.tag == "Apple")
                    {
                        tmpRObject.Initialization(getCurrBonusGame());
                        tmpRObject.GetComponent<Animator>().speed = 1;
                    }
                    else if (MPB.tag == "Bomb")
                    {
                        tmpRObject.Initialization(RObject.enTypeObject.Bomb);
                        tmpRObject.GetComponent<Animator>().speed = 0;
                    }
                    else if (MPB.tag == "Bonus")
                    {
                        tmpRObject.Initialization(getCurrAppleGame());
                        tmpRObject.GetComponent<Animator>().speed = 1;
                    }

                    listBonus.Add(tmpRObject);
                }
            }
        }

        /// <summary>
        /// Only entries still active are handed back to RLevel. The list is cleared in every case,
        /// so a later InitStec starts empty.
        /// </summary>
        public void RemoveAllRObject()
        {
            for (int i = 0; i < listBonus.Count; i++)
            {
                if (listBonus[i].isActive)
                {
                    RLevel.myAddress.DestroyRObject(listBonus[i]);
                }
            }
            listBonus.Clear();
        }

        /// <summary>
        /// Levels 1 to 4 map to AppleX1, X2, X3 and X5. Level 5 draws an integer from 1 to 5 (the
        /// upper bound is exclusive) and picks one of the five types evenly. Any other level gives
        /// AppleX1.
        /// </summary>
        private RObject.enTypeObject getCurrAppleGame()
        {
            if(LevelStec == 1)
            {
                return RObject.enTypeObject.AppleX1;
            }
            else if(LevelStec == 2)
            {
                return RObject.enTypeObject.AppleX2;
            }
            else if(LevelStec == 3)
            {
                return RObject.enTypeObject.AppleX3;
            }
            else if(LevelStec == 4)
            {
                return RObject.enTypeObject.AppleX5;
            }
            else if(LevelStec == 5)
            {
                int rand = Random.Range(1, 6);
                if(rand == 1)
                {
                    return RObject.enTypeObject.AppleX1;
                }
                else if(rand == 2)
                {
                    return RObject.enTypeObject.AppleX2;
                }
                else if(rand == 3)
                {
                    return RObject.enTypeObject.AppleX3;
                }
                else if(rand == 4)
                {
                    return RObject.enTypeObject.AppleX4;
                }
                else if(rand == 5)
                {
                    return RObject.enTypeObject.AppleX5;
                }
                return RObject.enTypeObject.AppleX1;
            }
            return RObject.enTypeObject.AppleX1;
        }

        /// <summary>
        /// Level 1 gives AppleX3, level 2 gives AppleX5, levels 3 and 4 give AppleX4, and any other
        /// level gives AppleX1.
        /// </summary>
        private RObject.enTypeObject getCurrBonusGame()
        {
            if(LevelStec == 1)
            {
                return RObject.enTypeObject.AppleX3;
            }
            else if(LevelStec == 2)
            {
                return RObject.enTypeObject.AppleX5;
            }
            else if(LevelStec == 3)
            {
                return RObject.enTypeObject.AppleX4;
            }
            else if(LevelStec == 4)
            {
                return RObject.enTypeObject.AppleX4;
            }
            return RObject.enTypeObject.AppleX1;
        }
    }
}
