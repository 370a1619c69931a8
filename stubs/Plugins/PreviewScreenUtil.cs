// Small working replacement for an outside screen utility: the rectangle an object covers on
// screen, in pixels, seen through Camera.main, its sprite taken as one unit scaled by its transform.
using UnityEngine;

public static class PreviewScreenUtil
{
    public static Rect getObjectBounds(GameObject target)
    {
        Vector3 center = target.transform.position;
        Vector3 half = target.transform.localScale * 0.5f;
        Vector3 min = Camera.main.WorldToScreenPoint(center - half);
        Vector3 max = Camera.main.WorldToScreenPoint(center + half);
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}
