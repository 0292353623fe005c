using UnityEngine;

/// <summary>
/// Just some various static functions
/// </summary>
public static class Mouse {

    /// <summary>
    /// Returns the X coordinate of the mouse in screen space
    /// </summary>
    public static float ScreenX
    {
        get
        {
            return Input.mousePosition.x;
        }
    }

    /// <summary>
    /// Returns the Y coordinate of the mouse in screen space
    /// </summary>
    public static float ScreenY
    {
        get
        {
            return Input.mousePosition.y;
        }

    }

    /// <summary>
    /// Gets the mouse position in 3d world space
    /// </summary>
    /// <param name="distanceFromCamera">Returned worldspace point will be distanceFromCamera units away from camera. Normal perspective effects will be noted</param>
    public static Vector3 GetPosition(float distanceFromCamera = 1)
    {
        // mousePosition has z 0. The added z becomes the distance in front of the camera tagged
        // MainCamera.
        return Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0,0,distanceFromCamera));
    }

    /// <summary>
    /// Gets the point on "onWhat" where the raycast from the mouse
    /// through the camera reaches. null = whatever object is hit first.
    /// </summary>
    public static Vector3 GetMouseCollision(Transform onWhat = null)
    {
        RaycastHit hit;
        if (onWhat == null)
        {
            // When nothing is hit, hit keeps its default and the point is Vector3.zero.
            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
            return hit.point;
        }
        else
        {
            // Tests only onWhat's own collider, up to 100 units along the ray, and returns
            // Vector3.zero on a miss.
            onWhat.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100);
            return hit.point;
        }

    }

}
