/*
 * Scales an object uniformly so its bounds width matches Screen.width / 100 * XMaxSize, in Awake
 * and, unless calulateStartOnly is set, every FixedUpdate.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour
{
    public bool scaleDownOnly = false;
    public bool calulateStartOnly = false;
    public float XMaxSize = 10;

    public XScaleModifayer ()
	{
	}

	void Awake ()
    {
		Calculate();
	}

	void FixedUpdate ()
    {
        if (!calulateStartOnly)
        {
            Calculate();
        }
	}

    public void Calculate()
    {
        Rect bounds = PreviewScreenUtil.getObjectBounds(gameObject);
        float max = (Screen.width / 100f) * XMaxSize;
        // E.g. width 1000 and XMaxSize 10 give max 100; bounds width 200 gives ratio 0.5, and
        // width 50 is left alone with scaleDownOnly.
        if (bounds.width < max && scaleDownOnly)
        {
            return;
        }
        float ratio = max / bounds.width;
        transform.localScale = transform.localScale * ratio;
    }
}
