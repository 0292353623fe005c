/*
 * Each frame places the object at position scaled by NGUI's virtual screen size, so x and y act as
 * fractions of width and height.
 */
using UnityEngine;

public class SetPosition01 : MonoBehaviour
{
    public Vector3 position;

    public UIRoot root;

    public void Start()
    {
        if (!root)
        {
            root = FindObjectOfType(typeof (UIRoot)) as UIRoot;
        }
    }

    public void Update()
    {
        if (!root)
        {
            Debug.Log("SetPositionOnScreen: Set NGUI root or put one on the scene for this script to work. Disabling for now.");
            enabled = false;
            return;
        }
        

        // Height follows the UIRoot: the screen height clamped to its limits when automatic, or
        // else its manualHeight; width keeps the real aspect ratio.
        float manualHeight = (root.automatic
                         ? Mathf.Clamp(Screen.height, root.minimumHeight, root.maximumHeight)
                         : root.manualHeight);
        float manualWidth = manualHeight*Screen.width/Screen.height;

        // Example: a height of 720 on a 1920x1080 screen gives a width of 1280, so position (0.5,
        // 0.25) lands at (640, 180).
        transform.localPosition = Vector3.Scale(position, new Vector3(manualWidth, manualHeight, 1f));
        Watchtower.Watch("manual width", manualWidth);
        Watchtower.Watch("real aspect",  ((float)Screen.width/(float)Screen.height).ToString());
        Watchtower.Watch("ngui aspect", (manualWidth / root.manualHeight).ToString());
        Watchtower.Watch("Screen width", Screen.width);
        Watchtower.Watch("Screen height", Screen.height);
        Watchtower.Watch("ngui height", root.manualHeight);
    }
    
}
