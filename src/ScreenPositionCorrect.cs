/*
 * Pins an object's x to a point a given percentage of screen width in from the left or right edge,
 * on the first Update once a camera is assigned. Y is kept and z is set to zVerible. It never runs
 * again, so later screen-size changes are not followed.
 */
using UnityEngine;

public class ScreenPositionCorrect : MonoBehaviour
{
    public Camera currCamera;

    public float xLeftMagnite;

    public float xRightMagnite;

    public float zVerible;

    public bool isLocal;

    /// <summary>
    /// Set on the first pass so the placement happens only once.
    /// </summary>
    private bool isResize;

    void Awake()
    {}

    // Update is called once per frame
    void Update()
    {
        if (!isResize && currCamera != null)
        {
            isResize = true;
            // In local mode the converted world x is written to localPosition rather than
            // position.
            if (isLocal)
            {
                if (xLeftMagnite > 0)
                {
                    // With a 1080-pixel-wide screen and xLeftMagnite 10, realX is 108 px, and the
                    // camera turns that screen column into a world x.
                    float realX = Screen.width*xLeftMagnite/100;

                    transform.localPosition = new Vector3(currCamera.ScreenToWorldPoint(new Vector3(realX, 0f, 0f)).x, transform.localPosition.y, zVerible);
                }
                // If both offsets are positive, the right-edge placement runs second and wins.
                if (xRightMagnite > 0)
                {
                    float realX = Screen.width*xRightMagnite/100;

                    transform.localPosition = new Vector3(currCamera.ScreenToWorldPoint(new Vector3(Screen.width - realX, 0f, 0f)).x, transform.localPosition.y, zVerible);
                }
            }
            else
            {

                if (xLeftMagnite > 0)
                {
                    float realX = Screen.width*xLeftMagnite/100;
                    transform.position = new Vector3(currCamera.ScreenToWorldPoint(new Vector3(realX, 0f, 0f)).x, transform.position.y, zVerible);
                }
                if (xRightMagnite > 0)
                {
                    float realX = Screen.width*xRightMagnite/100;

                    transform.position
                        = new Vector3(currCamera.ScreenToWorldPoint(new Vector3(Screen.width - realX, 0f, 0f)).x, transform.position.y, zVerible);
                }
            }
        }
    }
}
