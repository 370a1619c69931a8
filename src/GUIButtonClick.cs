/*
 * Press-feedback button: a mouse down shrinks it to 0.9 and, through Invoke, sends MethodName to
 * ResiverObject 0.1 s later, passing Parametr as a string when set; Update restores full scale
 * after 0.1 s.
 */
using UnityEngine;

public class GUIButtonClick : MonoBehaviour
{
    public GameObject ResiverObject;
    public string MethodName;
    public string Parametr;

    float buttonTimerReturn = 0;
    Transform tr;
    bool isBottonDown;

    void Start ()
    {
        tr = transform;
    }

    void Update ()
    {
        if (isBottonDown)
        {
            buttonTimerReturn += Time.deltaTime;
            if (buttonTimerReturn >= 0.1F)
            {
                buttonTimerReturn = 0;
                isBottonDown = false;
                // Scale is set back to exactly (1,1,1), not to the scale the object had before.
                tr.localScale = new Vector3(1,1,1);
           }
        }
    }
    
    void OnMouseDown()
    {
        // A missing receiver or method name logs and returns before any scaling or Invoke.
        if (ResiverObject == null || string.IsNullOrEmpty(MethodName))
        {
            Debug.Log("Resive Object or name method invalide");
            return;
        }
        // Presses while isBottonDown is true are ignored, so one press queues at most one
        // ActionStart.
        if (!isBottonDown)
        {
            tr.localScale = new Vector3(0.9F, 0.9F, 0.9F);
            isBottonDown = true;
            Invoke("ActionStart", 0.1F);
        }
    }

    void ActionStart ()
    {
        if(string.IsNullOrEmpty(Parametr))
        {
            ResiverObject.SendMessage(MethodName);
        }
        else
        {
            ResiverObject.SendMessage(MethodName, Parametr);
        }
    }
}
