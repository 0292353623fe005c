/*
 * Gathers typed keyboard text and runs a registered action when that action's code string appears
 * in the recent input. Update appends each frame's input to two buffers and checks the shortcuts
 * in list order. A timer clears the buffers alternately, so a code typed across one clearing still
 * survives whole in the other buffer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class Shortcut {
	public string code;
	public Action function;
	public string info;
}

public class ShortcutManager : Singleton<ShortcutManager>
{
    string lastString1 = string.Empty, lastString2 = string.Empty;
    bool str1cleared = false;
    float clearInterval = 5;
	public List<Shortcut> shortcuts = new List<Shortcut>();

    public void Start()
    {
        InvokeRepeating("ClearInpuitString", 0, clearInterval);

		RegisterShortcut("help", Help);
		RegisterShortcut("fps", HUDFPS.CreateCounter);
    }

	/// <summary>
	/// The first call, at time 0, empties lastString2. After that the two buffers alternate every 5
	/// seconds, so each buffer lasts about 10 seconds.
	/// </summary>
	void ClearInpuitString()
	{
        if (str1cleared)
		    lastString1 = string.Empty;
        else
            lastString2 = string.Empty;

        str1cleared = !str1cleared;

		
    }

	public bool checkCode(string str)
    {
        return lastString1.Contains(str) || lastString2.Contains(str);
    }
	
	public static void RegisterShortcut(string code, Action function, string info = "")
	{
		Shortcut s = new Shortcut();
		s.code = code;
		s.function = function;
		s.info = info;
		Instance.shortcuts.Add(s);
	}
	
	
    public void Update()
    {
        lastString1 += Input.inputString;
        lastString2 += Input.inputString;
		
		// check against all shortcuts
		foreach(var s in shortcuts)
		{			
			if(checkCode(s.code))
			{
				// Both buffers are emptied before the action runs, so the same text cannot fire
				// again on the next frame. Only the first matching shortcut runs.
				lastString1 = lastString2 = string.Empty;
				s.function();
				break; // don't allow overlapping shortcuts right now; maintain responsiveness
			}			
		}
    }
	
	
	/// <summary> List all available shortcuts </summary>
	public void Help()
	{
		Debug.Log(string.Join("\n", new List<string>(shortcuts.Select(x => x.code + "\t\t" + x.info)).ToArray()));
	}
}
