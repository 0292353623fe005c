/*
 * Keeps the screen's fullscreen state and resolution in line with inspector settings by rechecking
 * them on a timer in standalone builds.
 */
using UnityEngine;

public class ScreenWatchdog : Singleton<ScreenWatchdog> {
	public enum FullscreenMode
	{
		Whatever, Fullscreen, Window
	}
	public FullscreenMode screenMode = FullscreenMode.Whatever;
	public bool forceResolution = false;
	public int width;
	public int height;

	void Start()
	{
        // Watch first runs after 1 second and then every 5 seconds. Taking its name from a
        // delegate keeps the string in step with the method if the method is renamed.
        if(!Application.isEditor && !Application.isWebPlayer) // kills people's dev experience
		    InvokeRepeating(new System.Action(Watch).Method.Name, 1, 5);
	}

	/// <summary> WOO SIDE STEP! :D</summary>
	void Watch()
	{
		int w = Screen.width;
        int h = Screen.height;
        bool fs = Screen.fullScreen;

		if(screenMode == FullscreenMode.Fullscreen)
		{
			fs = true;
		}
        else if (screenMode == FullscreenMode.Window)
		{
			fs = false;
        }

		if(forceResolution)
		{
			h = height;
			
			w = width;
		}

		// With Whatever and no forced resolution, w, h and fs equal the current screen, so
		// SetResolution is skipped.
		if(Screen.fullScreen != fs || Screen.width != w || Screen.height != h)
		{
            Screen.SetResolution(w, h, fs);
		}
	}
}
