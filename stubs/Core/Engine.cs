// Stand-ins for Unity's Time, Input, Debug, Application, Screen and PlayerPrefs. Input.SetKey, SetAxis and
// SetMouseButton, and the setters of mousePosition, inputString and touchCount, are the stand-in's own handles
// for the host and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static float unscaledDeltaTime;
		internal static int frameCount;
		internal static void Advance(float seconds) { unscaledDeltaTime = seconds; deltaTime = seconds * timeScale; time += deltaTime; frameCount++; }
	}

	/// <summary>
	/// Members are numbered from 0 in this order. Unity numbers most keys by character code
	/// (Backspace is 8, A is 97), so casting an int gives a different key here.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, BackQuote, UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt
	}

	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static bool[] buttons = new bool[7], buttonsBefore = new bool[7];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }
		/// <summary>The text typed in this frame; cleared at the end of the frame.</summary>
		public static string inputString { get; set; } = "";
		public static int touchCount { get; set; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttons[button] && !buttonsBefore[button]; }
		public static bool GetMouseButtonUp(int button) { return !buttons[button] && buttonsBefore[button]; }
		/// <summary>
		/// Returns exactly the value last set, or 0 for a name never set. Unity reads the Input
		/// Manager, smooths keyboard axes, and throws ArgumentException for an axis that is not set
		/// up.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0f; }

		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetMouseButton(int button, bool down) { buttons[button] = down; }

		internal static void EndFrame()
		{
			keysBefore = new HashSet<KeyCode>(keys);
			buttonsBefore = (bool[])buttons.Clone();
			inputString = "";
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message, Object context = null) { Write(LogType.Log, message); }
		public static void LogWarning(object message, Object context = null) { Write(LogType.Warning, message); }
		public static void LogError(object message, Object context = null) { Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Player.ScreenLines.Add("ray " + start + " " + dir + " " + color); }

		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			Application.logCallback?.Invoke(text, "", type);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isWebPlayer { get; set; }
		public static string srcValue { get; set; } = "";

		public static void LoadLevel(string name) { Player.RequestLoad(name, -1); }
		public static void LoadLevel(int index) { Player.RequestLoad(null, index); }
		/// <summary>
		/// Only prints the URL to standard output; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}
		public static void ExternalEval(string script) { Console.WriteLine("ExternalEval " + script); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; set; }
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; } = true;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	/// <summary>Kept in playerprefs.json in the working directory, written on Save and when the program ends.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.json";
		static Dictionary<string, string> values = Load();

		static Dictionary<string, string> Load()
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
			return File.Exists(FileName) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName)) : new Dictionary<string, string>();
		}
		public static void Save() { File.WriteAllText(FileName, JsonSerializer.Serialize(values)); }

		static string Get(string key, char type) { return values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			var v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			var v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetInt(string key, int value) { values[key] = "i" + value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { values[key] = "s" + value; }
	}
}
