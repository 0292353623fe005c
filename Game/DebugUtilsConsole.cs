/*
 * Draws text in a full-screen scroll area on every GUI pass. The close button destroys this
 * object, and any edits made in the area are discarded.
 */
using System;
using UnityEngine;

[Obsolete("Use Watchtower instead")]
class DebugUtilsConsole : Singleton<DebugUtilsConsole>{
	
	public Vector2 scrollValue;
	public string text = string.Empty;
	
	public void Start() {
	}
	
	public void OnGUI() {
		GUILayout.BeginArea (new Rect (0,0, Screen.width,Screen.height));
		{
			if (GUILayout.Button ("close")) {
				Destroy(gameObject);
			}
			scrollValue = GUILayout.BeginScrollView(scrollValue);
			GUILayout.TextArea(text);
			GUILayout.EndScrollView();
		}
		GUILayout.EndArea ();
	}
}
