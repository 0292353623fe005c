/*
 * Routes each Unity log message through HandleLog, which is registered once. HandleLog appends the
 * message to a history string, optionally sends it to Flash and the browser console, and raises
 * logEvent. The static flags are read on every message, so changing them takes effect at once.
 * Static helpers strip control characters, draw fading debug rays and throw on a failed assert.
 */
using System;
using System.Text;

using UnityEngine;

class DebugUtils : MonoBehaviour {
	public static bool sendToJS = true;
	public static bool sendToFlash;
	public static bool recordDebugLogHistory = true;
	public static string debugLogHistory = string.Empty;
	public static string logFileName = string.Empty;
	
	/// <summary>
	/// Static and shared by every instance, so only the first Awake registers the callback and
	/// later ones return early.
	/// </summary>
	static bool virgin = true;
	
	void Awake() {
		if (!virgin)
			return;
		
		virgin = false;
		Application.RegisterLogCallback(HandleLog);
	}
	
	static public event Application.LogCallback logEvent;
	
	private void HandleLog(string txt, string stackTrace, LogType type){
		if (recordDebugLogHistory) {
			debugLogHistory = debugLogHistory + txt + "\n";
		}
		if (sendToFlash) {
			AS3Communication.SendToFlash("trace", txt);
		}
		if (sendToJS) {
			string logFunction = "console.log";
			// Exceptions go to console.warn and asserts to console.info, and any other type keeps
			// console.log.
			switch (type) {
				case LogType.Error:
					logFunction = "console.error";
					break;
				case LogType.Assert:
					logFunction = "console.info";
					break;
				case LogType.Warning:
					logFunction = "console.warn";
					break;
				case LogType.Log:
					logFunction = "console.log";
					break;
				case LogType.Exception:
					logFunction = "console.warn";
					break;
			}
			Application.ExternalCall(logFunction, txt);
		}
		if (logEvent != null) {
			logEvent(txt, stackTrace, type);
		}
	}


	public static string RemoveSpecialCharacters(string str)
	{
	    StringBuilder sb = new StringBuilder();
	    foreach (char c in str) {
	        if (!Char.IsControl(c)) {
	            sb.Append(c);
        	}
    	}
    	
	    return sb.ToString();
	}	


	public static void DrawBlendRay(Vector3 from, Vector3 direction, Color? color = null, float alpha = 1){
		if (!color.HasValue)
			color = Color.white;
		// Draws overlapping rays that shorten by 0.2 of the direction each step, each at a fifth
		// of the alpha, so the start end comes out most opaque.
		for (float i = 1; i > 0; i -= 0.2f) {
			Debug.DrawRay(from,  direction * i, new Color(color.Value.r, color.Value.g, color.Value.b, color.Value.a * alpha * 0.2f));
		}
	}
	public static void DrawBlendLine(Vector3 from, Vector3 to, Color? color = null, float alpha = 1){
		DrawBlendRay(from, to - from, color, alpha);
	}
	
	
	public static void Assert(bool condition)
	{
		if (!condition) throw new UnityException();
	}
	
	[Obsolete("Use Watchtower instead")]
	public static void ShowDebugLogHistory() {
		if (recordDebugLogHistory) {
			DebugUtilsConsole.Instance.text = debugLogHistory;
		}
	}
}
