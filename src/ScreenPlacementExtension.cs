/*
 * Extension methods that move a GameObject or Transform to one of nine screen anchors, optionally
 * inset by a pixel offset and seen through a chosen camera. Every overload forwards to
 * DoScreenPlacement, with the offset defaulting to zero and the camera to Camera.main.
 * DoScreenPlacement turns the anchor's screen point into a world point at the target's current
 * depth from the camera and assigns it as the target's world position.
 */
using UnityEngine;

public static class ScreenPlacementExtension
{
    public static void ScreenPlacement(this GameObject target, ScreenPosition position)
    {
        DoScreenPlacement(target.transform, position, new Vector2(0, 0), Camera.main);
    }
    public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
    {
        DoScreenPlacement(target.transform, position, new Vector2(0, 0), renderingCamera);
    }
    public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
    {
        DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
    }
    public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
    {
        DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
    }

    public static void ScreenPlacement(this Transform target, ScreenPosition position)
    {
        // On a Transform, target.transform returns the same Transform.
        DoScreenPlacement(target.transform, position, new Vector2(0, 0), Camera.main);
    }
    public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
    {
        DoScreenPlacement(target.transform, position, new Vector2(0, 0), renderingCamera);
    }
    public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
    {
        DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
    }
    public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
    {
        DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
    }

    private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
    {
        // An enum value that matches no case leaves this at zero, so the target moves to the world
        // origin.
        Vector3 vector3 = Vector3.zero;
        // Depth is the target's z minus the camera's z, e.g. a camera at -10 and a target at 0
        // give 10, so a camera looking straight along +z keeps the target at its z.
        float z = -renderingCamera.transform.position.z + target.position.z;
        // The x offset is added from the left and middle and subtracted from the right, and the y
        // offset is subtracted from the top and middle and added from the bottom, so on edges
        // positive values move inward and on middle anchors they move right and down.
        switch (position)
        {
            case ScreenPosition.UpperLeft:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, z));
                break;
            case ScreenPosition.UpperMiddle:
                // Screen.width / 2 is integer division, e.g. a width of 1081 gives 540.
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2) + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, z));
                break;
            case ScreenPosition.UpperRight:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, z));
                break;
            case ScreenPosition.Left:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, z));
                break;
            case ScreenPosition.Middle:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2) + pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, z));
                break;
            case ScreenPosition.Right:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, (Screen.height / 2) - pixelsFromEdge.y, z));
                break;
            case ScreenPosition.LowerLeft:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, z));
                break;
            case ScreenPosition.LowerMiddle:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2) + pixelsFromEdge.x, pixelsFromEdge.y, z));
                break;
            case ScreenPosition.LowerRight:
                vector3 = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, z));
                break;
        }
        target.transform.position = vector3;
    }
}
