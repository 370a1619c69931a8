/*
 * Drifts a cloud rightward at a random 0.2 to 0.35 units per second; once its x passes 16 it
 * restarts at local x -16 with a new speed and a random z.
 */
using UnityEngine;

public class Clouds : MonoBehaviour
{
    float Speed;
    Transform my_Transform;
    float posX = -16;

    void Awake ()
    {
        my_Transform = GetComponent<Transform>();
    }

    void Start ()
    {
        Speed = Random.Range(0.2F, 0.35F);
    }

    void Update ()
    {
        my_Transform.localPosition += new Vector3(Speed * Time.deltaTime, 0, 0);
        if (my_Transform.position.x > 16)
        {
            InitStart();
        }
    }

    void InitStart ()
    {
        Speed = Random.Range(0.2F, 0.35F);
        my_Transform.localPosition = new Vector3(-16, my_Transform.localPosition.y, Random.Range(-0.5F, 0.45F));
    }
}
