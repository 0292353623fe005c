using UnityEngine;

// This script should be attached to a NGUI UIPanel.
// It sets the scale relative to the screen's
//    ratio, maintaining the same screen width 
//    no matter what the ratio is set to.

public class WidthPreserver : MonoBehaviour
{
	// The width/height ratio you want to maintain.  In this case, 2 x 3.
	public int aspectRatioWidth = 2;
	public int aspectRatioHeight = 3;

	// Keep track of the screen sizes from the last frame
	private int oldScreenWidth;
	private int oldScreenHeight;
	
	void Start()
	{
		Resize();
	}
	
	void Update()
	{
		if( Screen.height != oldScreenHeight || Screen.width != oldScreenWidth )	
			Resize();

		oldScreenHeight = Screen.height;
		oldScreenWidth = Screen.width;
	}

	void Resize()
	{
		transform.localScale=(Vector3.one*((float)Screen.width/(float)Screen.height))/((float)aspectRatioWidth/(float)aspectRatioHeight);
	}
}
