/*
 * Base for sprite buttons driven by Unity mouse events: a press shrinks the object to minSize, and
 * the release restores normalSize and calls the virtual Clik that subclasses override. Presses
 * less than 0.25 s after the last accepted press are ignored, and EnabledButton turns off both
 * steps.
 */
using UnityEngine;

public class ButtonCore : MonoBehaviour {

#region map_behavior
    public float minSize = 0.9f;
    public float normalSize = 1f;
#endregion
#region self_properties
    const float DelayBetweenPressing = 0.25f;
    private float curTimeButtonDown = 0;
    private bool YouCanPress = true;
    [HideInInspector]
    public bool EnabledButton = true;

    [HideInInspector]
    public Transform myTransform;
    [HideInInspector]
    public SpriteRenderer spriteRenderer;

    [HideInInspector]
    public bool BindingToEzhAction = false;
#endregion

    /// <summary>
    /// Caches components here so subclasses can use spriteRenderer and myTransform in their Start.
    /// </summary>
    void Awake ()
    {
	    myTransform = GetComponent<Transform>();
        spriteRenderer = GetComponent<SpriteRenderer>();
	}

    void OnMouseDown()
    {
        YCPress();
        if (!EnabledButton || !YouCanPress)
        {
            return;
        }
        ButtonDown();
    }

    public virtual void ButtonDown()
    {
        myTransform.localScale = new Vector3(minSize, minSize, 1);
    }

    void OnMouseUp()
    {
        // YouCanPress still holds the result of the last OnMouseDown, so the release of a rejected
        // press is ignored too.
        if (!EnabledButton || !YouCanPress)
        {
            return;
        }
        myTransform.localScale = new Vector3(normalSize, normalSize, 1);
        Clik();
    }

    public virtual void Clik()
    {
    }

    /// <summary>
    /// Only an accepted press moves curTimeButtonDown, e.g. presses at 1.0, 1.1 and 1.3 s: 1.0 is
    /// accepted, 1.1 is rejected and 1.3 is accepted.
    /// </summary>
    void YCPress()
    {
        if (Time.time - curTimeButtonDown >= DelayBetweenPressing)
        {
            YouCanPress = true;
            curTimeButtonDown = Time.time;
        }
        else
        {
            YouCanPress = false;
        }
    }

}
