using UnityEngine;

namespace Runner
{
    /// <summary>
    /// The "+N" that rises from a picked apple, with a ParticleSystem beside it; it hides itself
    /// after a second.
    /// </summary>
    public class MoveUpApple : MonoBehaviour
    {
        public TextMesh txtMesh;

        public float speedUp = 1f;

        public float lifeTime = 1f;

        private float timeLive;

        public void Init(Vector3 _position)
        {
            transform.position = _position;
            timeLive = 0;
            gameObject.SetActive(true);
        }

        void Update()
        {
            timeLive += Time.deltaTime;
            transform.position += new Vector3(0, speedUp * Time.deltaTime, 0);
            if (timeLive >= lifeTime)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
