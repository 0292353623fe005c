/*
 * Runs an in-game debug overlay. Each frame Update appends typed input to two buffers that a
 * repeating timer clears in turn, opens the overlay on many touches, the hotkey or the master
 * code, and runs a registered command whose name shows up in the typed text. OnGUI draws, only
 * while operational, a side panel with build time, settings, watched values with their age,
 * shortcuts, commands and module callbacks, plus a console pane of DebugUtils.debugLogHistory. The
 * static drawing helpers use styles created in Start, so they are meant to be called from OnGUI or
 * from modules after Start has run. Watch, AddCommand and AddModule reach the single instance
 * through Instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class Watchtower : Singleton<Watchtower>
{
    public static GUIStyle	headerStyle;
    public static GUIStyle	subheaderStyle;

    public static GUIStyle	red;
    public static GUIStyle	green;
    public static GUIStyle	blue;

    public static GUIStyle	bg;

    /// <summary>
    /// Saved under this key with a default of 0.5, and used as the alpha of the black background
    /// texture.
    /// </summary>
    public PlayerPrefFloat	backgroundOpacity = new PlayerPrefFloat("watchtower-background-opacity", 0.5f);

    /// <summary>
    /// Gates OnGUI; set by touches, the hotkey or the master code, and cleared by the hotkey or the
    /// close button.
    /// </summary>
    public bool				operational;

    /// <summary>
    /// Chooses which of the two input buffers the timer clears next.
    /// </summary>
    private bool			str1cleared;

    /// <summary>
    /// Two overlapping buffers: starting at t=0 the timer clears lastString2, then lastString1 at 5
    /// s, lastString2 at 10 s, so each keeps up to 10 s of input and a code typed across a clearing
    /// still survives whole in the other.
    /// </summary>
    private string			lastString1 = string.Empty;
    private string			lastString2 = string.Empty;

    public bool				allowQuickCodes;
    public bool				allowHotkey;

    /// <summary>
    /// Read once by InvokeRepeating in Start, so later changes do not alter the clearing rate.
    /// </summary>
    float clearInterval = 5f;

    public bool				allowMasterQuickCode = true;
    public bool				allowManyTouches = true;
    /// <summary>
    /// Number of simultaneous touches that opens the overlay; touches never close it.
    /// </summary>
    public int minTouchCount = 5;

    public string			masterQuickCode = "watchtower";
    public KeyCode			hotkey = KeyCode.BackQuote;

    private string buildTimeString;

    private Vector2 scrollViewValue;
    private Vector2 consoleScrollValue;

    /// <summary>
    /// Both dictionaries are written together by Watch, and DrawPanels looks up the time for each
    /// key in items to show how long ago it changed.
    /// </summary>
    private Dictionary<string, object> items = new Dictionary<string, object>();
    private Dictionary<string, float> itemUpdateTimes = new Dictionary<string, float>();

	private List<Command> commands = new List<Command>();

	public float		width = 320f;
	public float		consoleHeight = 240f;
	
	public GUIResizer	consoleHeightResizer;
	public GUIResizer	watchtowerResizer;
	
	[Serializable]
	public class Icons
	{
        public Texture horizontalDrag;
        public Texture verticalDrag;
        public Texture close;
		
		/// <summary>
		/// A texture missing from Resources loads as null.
		/// </summary>
		public void Load ()
		{       
			horizontalDrag = Resources.Load("wt-drag-horizontal") as Texture;
			verticalDrag   = Resources.Load("wt-drag-vertical")   as Texture;
			close          = Resources.Load("wt-close")           as Texture;
		}
	}
	
	public Icons icons = new Icons();
	
	public List<Action> modules = new List<Action>();
	
	/// <summary>
	/// Drags one layout size with the mouse; dimension picks the mouse axis (0 for x, 1 for y) and
	/// offset keeps the edge from jumping to the cursor.
	/// </summary>
	public class GUIResizer
	{
		public bool resizing;
		public float offset;
		public Action<float> setter;
		public Func<float> getter;
		public int dimension;
		
		public void Draw(Texture icon, int width)
		{
			// RepeatButton stays true while held; only the first held frame records the offset.
			// Example: consoleHeight 240 and mouse y 250 give offset -10, so dragging to y 300
			// sets 290.
			if (GUILayout.RepeatButton(icon, GUILayout.Width(width)))
			{
				if (!resizing)
				{
					resizing = true;
					offset = getter() - Input.mousePosition[dimension];
				}
			}

			// Releasing the left button anywhere ends the drag, even off the button.
			if (Input.GetMouseButtonUp(MouseCode.Left))
			{
				resizing = false;
			}
			
			if (resizing)
			{
				setter(Input.mousePosition[dimension]+offset);
			}
		}
	}

	public class Command
	{
		public string name;
		public Action function;
		public string info;
	}

	/// <summary>
	/// headerStyle is built in Start, so this is meant for OnGUI or module callbacks after Start.
	/// </summary>
	public static void Header(string str)
    {
		GUILayout.Label(str, headerStyle);
    }

    public static void Subheader(string str)
    {
		GUILayout.Label(str, subheaderStyle);
    }

    public static void TwoStrings(string str1, string str2)
    {
		GUILayout.BeginHorizontal();

		GUILayout.TextArea(str1, GUILayout.Width(120f));
		GUILayout.TextArea(str2);

		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// The third value is shown through SliderOrLabel, which DrawPanels uses for the seconds since
	/// a watch was updated.
	/// </summary>
	public static void TwoStringsAndSlider(string str1, string str2, float value)
	{
		GUILayout.BeginHorizontal();

		GUILayout.TextArea(str1, GUILayout.Width(120f));
		GUILayout.TextArea(str2);
		
		SliderOrLabel(value, 40f);

		GUILayout.EndHorizontal();
	}

	public static void DisplayVector3(string label, Vector3 vector)
	{
		GUILayout.BeginHorizontal();

		GUILayout.TextArea(label);

		GUILayout.TextField(string.Format("{0:f3}", vector.x), red, GUILayout.Width(80f));
		GUILayout.TextField(string.Format("{0:f3}", vector.y), green, GUILayout.Width(80f));
		GUILayout.TextField(string.Format("{0:f3}", vector.z), blue, GUILayout.Width(80f));
		
		GUILayout.EndHorizontal();
	}
	
	public static void DisplayVector3(string label, Vector3 vector, float lastUpdate)
	{
		GUILayout.BeginHorizontal();

		GUILayout.TextArea(label);

		GUILayout.TextField(string.Format("{0:f3}", vector.x), red, GUILayout.Width(80f));
		GUILayout.TextField(string.Format("{0:f3}", vector.y), green, GUILayout.Width(80f));
		GUILayout.TextField(string.Format("{0:f3}", vector.z), blue, GUILayout.Width(80f));
		
		SliderOrLabel(lastUpdate, 40f);

		GUILayout.EndHorizontal();
	}
	
	
	/// <summary>
	/// The name is both the button label and the quick code whose appearance in typed input runs
	/// the callback from Update.
	/// </summary>
	public static void AddCommand(string name, Action callback, string info = "")
	{
		Command c = new Command();
		c.name = name;
		c.function = callback;
		c.info = info;
		
		Instance.commands.Add(c);
	}

    void Start()
    {
        if (!GetComponent("BuildTime"))
            gameObject.AddComponent("BuildTime");

        icons.Load();

		consoleHeightResizer = new GUIResizer
		{
			getter    = () => consoleHeight,
			setter    = (x) => consoleHeight = x,
			dimension = 1,
		};
		
		// dimension keeps its default of 0, so this resizer follows mouse x and sets the panel
		// width.
		watchtowerResizer = new GUIResizer
		{
			getter    = () => width,
			setter    = (x) => width = x,
		};
		

        // The first call fires at time 0, so lastString2 is cleared first and the order in the
        // buffer comment begins there.
        InvokeRepeating("ClearInpuitString", 0f, clearInterval);
		
		headerStyle    = MakeStyle(Color.white, 16, true,  TextAnchor.MiddleLeft);
		subheaderStyle = MakeStyle(Color.white, 10, true,  TextAnchor.MiddleLeft);
		red            = MakeStyle(Color.red,   0,  false, TextAnchor.MiddleRight);
		green          = MakeStyle(Color.green, 0,  false, TextAnchor.MiddleRight);
		blue           = MakeStyle(Color.blue,  0,  false, TextAnchor.MiddleRight);
		
		// A 1x1 black texture with the saved opacity as alpha, stretched behind every boxed area.
		bg = new GUIStyle();
		bg.normal.background = new Texture2D(1, 1);
		
		Color[] col = new Color[1];
		col[0] = new Color(0f, 0f, 0f, backgroundOpacity.Value);
		
		bg.normal.background.SetPixels(col);
		bg.margin = new RectOffset(4, 4, 4, 4);
		bg.padding = new RectOffset(4, 4, 4, 4);
		bg.normal.background.Apply();
    }

    /*
     * Build time info is set by the BuildTime component
     */
    public void SetBuildTimeString(string buildTime)
    {
        this.buildTimeString = buildTime;        
    }

    private void ClearInpuitString()
    {
        if (str1cleared)
        {
            lastString1 = string.Empty;
        }
        else
        {
            lastString2 = string.Empty;
        }

        str1cleared = !str1cleared;
    }

    public bool CheckCode(string str)
    {
        // A substring test, so a code matches anywhere inside the recent typed text, in either
        // buffer.
        return lastString1.Contains(str) || lastString2.Contains(str);
    }

    public static GUIStyle MakeStyle(Color color, int size = 0, bool bold = false, TextAnchor ta = TextAnchor.MiddleLeft)
    {
        GUIStyle gs = new GUIStyle();
        gs.normal.textColor = color;
        gs.fontSize = size;
		gs.alignment = ta;

        if (bold) gs.fontStyle = FontStyle.Bold;

        return gs;
    }

    public void Update()
    {
        if (allowManyTouches && Input.touchCount >= minTouchCount) operational = true;

        if (allowHotkey)
        {
            if (Input.GetKeyDown(hotkey))
            {
                operational = !operational;
            }
        }

        // quick code strings are cleared in turn every N seconds so that old input fades.

        if (allowMasterQuickCode || allowQuickCodes)
        {
			// Both buffers receive the same input each frame; they differ only in when they were
			// last cleared.
			lastString1 += Input.inputString;
            lastString2 += Input.inputString;
        }

        // Open the watchtower no matter what
        if (allowMasterQuickCode)
        {
            if (CheckCode(masterQuickCode))
            {
                // Emptying both buffers stops the same code from matching again on the next frame.
                lastString1 = lastString2 = string.Empty;
                operational = true;
                // Turning the hotkey on lets the overlay be closed again with the key after the
                // code opened it.
                allowHotkey = true;
            }
        }

		// run all of the commands
		// this will use the same string as the master quick code
		foreach (Command c in commands)
		{
			if (CheckCode(c.name))
			{
                lastString1 = lastString2 = string.Empty;
				c.function();
				return;
			}
		}
    }

    public static void Watch(string key, object value)
    {
        // Setting a key again overwrites its value and restarts the age shown next to it.
        Instance.items[key] = value;
        Instance.itemUpdateTimes[key] = Time.time;
    }

    public static void Watch(string key)
    {
        // Logs the key and stores an empty value, so the row shows just the key and its age.
        print(key);

        Instance.items[key] = string.Empty;
        Instance.itemUpdateTimes[key] = Time.time;
    }

    public static void AddModule(Action callback)
    {
		Instance.modules.Add(callback);
    }

    public static void Forget(string key)
    {
        // Removes the key from items only, so it no longer appears among the watches.
        Instance.items.Remove(key);
    }

    public static void SliderOrLabel(float value, float width = 40f)
    {
        // Values strictly between 0 and 1 draw as a slider and others as text; an age of 0.4 s is
        // a slider, 3.2 s a label.
        if (value > 0f && value < 1f)
        {
            GUILayout.HorizontalSlider(value, 0f, 1f, GUILayout.Width(width));
        }
        else
        {
			GUILayout.Label(Utils.CompactString(value), GUILayout.Width(width));
        }
    }
	
	static bool IsCompact()
	{
		// Below 512 px wide the panel takes the whole screen and the console moves into
		// DrawPanels.
		return Screen.width < 512;
	}

    void OnGUI()
    {
        if (!operational) return;

		if (IsCompact())
		{
			GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height), bg);
		}
		else
		{
			GUILayout.BeginArea(new Rect(0f, 0f, width, Screen.height), bg);
		}

        DrawPanels();

        GUILayout.EndArea();

		if (!IsCompact())
		{
			// The console sits right of the panel along the bottom edge; on a 1024x768 screen with
			// width 320 and consoleHeight 240 this is Rect(320, 528, 704, 240).
			GUILayout.BeginArea(new Rect(width, Screen.height - consoleHeight, Screen.width - width, consoleHeight), bg);
			
		    GUILayout.BeginHorizontal();
			
			GUILayout.Label("Console:", headerStyle);
			consoleHeightResizer.Draw(icons.verticalDrag, 20);
			
			GUILayout.EndHorizontal();
			
			consoleScrollValue = GUILayout.BeginScrollView(consoleScrollValue);
			
			GUILayout.TextArea(DebugUtils.debugLogHistory);
			
			GUILayout.EndScrollView();
			
		    GUILayout.EndArea();
		}
    }

    void DrawPanels()
    {
		GUILayout.BeginHorizontal(bg);
		GUILayout.Label("Watchtower:", headerStyle);
		watchtowerResizer.Draw(icons.horizontalDrag, 20);
		
		if (GUILayout.Button(icons.close, GUILayout.Width(20f)))
		{
			operational = false;
		}
		GUILayout.EndHorizontal();

		// This scroll view wraps every section below and closes only at the end of the method.
		scrollViewValue = GUILayout.BeginScrollView(scrollViewValue);

		GUILayout.BeginVertical(bg);

        TwoStrings("Build time", buildTimeString);
		
		allowHotkey     = GUILayout.Toggle(allowHotkey,     "Allow Hotkey(" + hotkey.ToString() + ") to open watchtower");
		allowQuickCodes = GUILayout.Toggle(allowQuickCodes, "Allow quick codes");
		
		GUILayout.BeginHorizontal();
		GUILayout.Label("Watchtower opacity", GUILayout.Width(120f));
		float opacity = GUILayout.HorizontalSlider(backgroundOpacity.Value, 0f, 1f);
		GUILayout.EndHorizontal();

		// The texture is rewritten only when the slider moved, not on every OnGUI call.
		if (opacity != backgroundOpacity.Value)
		{
			backgroundOpacity.Value = opacity;
			
			bg.normal.background.SetPixels(new Color[] {new Color(0f, 0f, 0f, backgroundOpacity.Value)});
			bg.normal.background.Apply();

		}

		GUILayout.EndVertical();

        GUILayout.BeginVertical(bg);

        GUILayout.Label("Watches", headerStyle);

        foreach (var itemPair in items)
        {
            // Vector3 values get three coloured fields; any other value is shown through ToString.
            if (itemPair.Value is Vector3)
            {
				DisplayVector3(itemPair.Key, (Vector3)itemPair.Value, Time.time - itemUpdateTimes[itemPair.Key]);
            }
            else
            {
				TwoStringsAndSlider(itemPair.Key, itemPair.Value.ToString(), Time.time - itemUpdateTimes[itemPair.Key]);
			}
        }
        GUILayout.EndVertical();

        // Shortcuts are listed only when a ShortcutManager singleton exists.
        if (Singleton<ShortcutManager>.Exists())
        {
            GUILayout.BeginVertical(bg);

            GUILayout.Label("Shortcuts", headerStyle);
			
			GUILayout.TextArea("To all developers: ShortcutManager is becoming obsolete. I repeat, ShortcutManager is becoming obsolete. Migrate your shortcuts to Watchtower commands using Watchtower.AddCommand.");
			
			foreach (Shortcut s in Singleton<ShortcutManager>.Instance.shortcuts)
			{
				GUILayout.BeginHorizontal();
				
				if (GUILayout.Button(s.code, GUILayout.Width(120f)))
				{
					s.function();
				}

				GUILayout.TextArea(s.info);

				GUILayout.EndHorizontal();
			}
			
			GUILayout.EndVertical();
        }
		
		GUILayout.BeginVertical(bg);
		
		GUILayout.Label("Commands", headerStyle);
		
		foreach (Command c in commands)
		{
			GUILayout.BeginHorizontal();
			
			if (GUILayout.Button(c.name, GUILayout.Width(120f)))
			{
				c.function();
			}

			GUILayout.TextArea(c.info);
			
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndVertical();
		
		// Each module, such as ViewSwitcher.WatchtowerFunction registered through AddModule, draws
		// inside its own background box.
		foreach (var m in modules)
		{
			GUILayout.BeginVertical(bg);
			m();
			GUILayout.EndVertical();
		}

		if (IsCompact())
		{
			GUILayout.BeginHorizontal(bg);
			GUILayout.Label("Console:", headerStyle);
			GUILayout.EndHorizontal();
			
			// In compact mode the console is drawn inside the panel scroll view with a fixed
			// height of consoleHeight.
			consoleScrollValue = GUILayout.BeginScrollView(consoleScrollValue, GUILayout.Height(consoleHeight));
			
			GUILayout.TextArea(DebugUtils.debugLogHistory);
			
			GUILayout.EndScrollView();
		}
		
        GUILayout.EndScrollView();
		
    }
}
