// The start. Unity loads scenes from files; here each scene is built in code from the project's own classes, as
// the scene would hold them, and frames are played on the commands that come on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Every member is static and the live scene belongs to Player, so building a scene only creates
/// GameObjects. Their Awake, Start and updates first run inside Player.Frame.
/// </summary>
public static class Play
{
	/// <summary>
	/// The object the last click selected. A click on a different object first sends it
	/// OnSelect(false), so only one object holds the selection. Once that object is destroyed, the
	/// Unity-style bool test treats this field as empty.
	/// </summary>
	static GameObject selected;

	public static void Main(string[] args)
	{
		// Application.LoadLevel only records a request. At the end of that frame Player destroys
		// the old root objects and calls this delegate, so later scenes are built by the same Load
		// as the first one.
		Player.SceneLoader = Load;
		// With no arguments this builds the intro. "game 3" calls Load(null, 3) and builds level
		// 3, and "game" alone builds level 1. A non-numeric second argument makes int.Parse throw.
		Load(args.Length > 0 && args[0] == "game" ? null : "intro", args.Length > 1 ? int.Parse(args[1]) : 1);
		// Runs one frame before reading any input, so the new scene's Awake and Start have run and
		// the first screen exists before any command.
		Player.Frame();
		string line;
		// Reads one command per line until standard input ends.
		while ((line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	/// <summary>Application.LoadLevel's scenes: "intro", "loading_game" (level 1), or a level by index.</summary>
	public static void Load(string name, int index)
	{
		// Any name other than "intro", null included, builds the game scene. Only "loading_game"
		// forces level 1; otherwise the index is used as the level.
		if (name == "intro") BuildIntro();
		else BuildGame(name == "loading_game" ? 1 : index);
	}

	public static void Execute(string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with # are skipped, so a command script can carry notes.
		if (line.Length == 0 || line.StartsWith("#")) return;
		int cut = line.IndexOf(' ');
		// Splits at the first space. "axis Mouse X -1" gives command "axis" and argument "Mouse X
		// -1".
		string command = cut < 0 ? line : line.Substring(0, cut), arg = cut < 0 ? "" : line.Substring(cut + 1);
		switch (command)
		{
			// Player.Run plays round(seconds / 0.02) frames, so "wait 1" plays 50 frames and "wait
			// 0.01" may play none.
			case "wait": Player.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			// Holds the key for exactly one frame, then releases it for the next. GetKeyDown
			// therefore sees a single down edge, and the key is up again afterwards.
			case "key": Input.SetKey(Key(arg), true); Player.Frame(); Input.SetKey(Key(arg), false); Player.Frame(); break;
			// Unlike "key", hold and release run no frame; the key stays in the state set here
			// until a later command changes it.
			case "hold": Input.SetKey(Key(arg), true); break;
			case "release": Input.SetKey(Key(arg), false); break;
			case "axis":
				// Splits at the last space so an axis name may itself contain spaces. The value
				// then stays until set again.
				cut = arg.LastIndexOf(' ');
				Input.SetAxis(arg.Substring(0, cut), float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture));
				break;
			// The typed text is visible to this one frame only, because Input.EndFrame clears
			// inputString.
			case "type": Input.inputString = arg; Player.Frame(); break;
			case "click": Click(arg); Player.Frame(); break;
			case "gui": Player.ClickGUI(arg); Player.Frame(); break;
			// Prints what the last frame produced without playing another frame.
			case "screen": Console.Write(ScreenText()); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	/// <summary>
	/// Parsing ignores case, so "escape" works. An unknown key name makes Enum.Parse throw
	/// ArgumentException, and nothing here catches it.
	/// </summary>
	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	/// <summary>NGUI's part of a click on the active object so named, the one in a visible view first.</summary>
	static void Click(string name)
	{
		// Only active objects that are in the scene are candidates, so prefabs are never clicked.
		// Objects inside a visible View sort first. OrderBy is stable, so ties keep creation
		// order.
		var go = Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.name == name)
			.OrderBy(g => ViewOf(g.transform) != null && ViewOf(g.transform).isVisible ? 0 : 1).FirstOrDefault();
		if (go == null)
		{
			Console.WriteLine("Nothing to click named " + name);
			return;
		}
		if (selected && selected != go) selected.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
		selected = go;
		// Sends the press, select, release and click messages in the order NGUI sends them on a
		// tap. With DontRequireReceiver, objects without a handler log no error.
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Walks from the object itself up through its parents and returns the nearest View, or null
	/// when none of them has one.
	/// </summary>
	static View ViewOf(Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.GetComponent<View>()) return t.GetComponent<View>();
		return null;
	}

	/// <summary>Each visible view with the texts of its active labels and inputs, then what the frame drew.</summary>
	public static string ScreenText()
	{
		var text = new StringBuilder();
		// Labels are collected once and shared by every view. A label is listed only under its
		// nearest View, so the bonus labels show under [Bonus] rather than [HUD], and a label
		// outside any View never shows.
		var labels = Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().ToList();
		foreach (View view in Object.FindObjectsOfType(typeof(View)))
		{
			if (!view.isVisible) continue;
			text.AppendLine("[" + view.name + "]");
			foreach (var label in labels.Where(l => ViewOf(l.transform) == view))
				text.AppendLine("  " + label.text + (label.color == Color.white ? "" : "  (" + label.color + ")"));
			foreach (UIInput input in Object.FindObjectsOfType(typeof(UIInput)))
				if (ViewOf(input.transform) == view) text.AppendLine("  " + input.name + ": " + input.text);
		}
		// Player.ScreenLines is cleared at the start of each frame, so these lines come from the
		// last frame only.
		foreach (var line in Player.ScreenLines) text.AppendLine(line);
		return text.ToString();
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		var go = new GameObject(name);
		// Sets the parent before the component is added, so the component already sits in its
		// hierarchy when Player registers it.
		if (parent) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static ExtendedButton Button(string name, GameObject parent)
	{
		var button = Add<ExtendedButton>(name, parent);
		// The label's text is the button's name, so ScreenText lists "Play" and the like, and
		// "click Label" would hit the first such label.
		button.label = Label("Label", button.gameObject, name);
		return button;
	}

	static void BackButton(string name, GameObject parent)
	{
		var button = Add<ChangeViewButton>(name, parent);
		button.type = ChangeViewButton.Type.Back;
		// The label is not kept. It only gives the button visible text on the screen.
		Label("Label", button.gameObject, name);
	}

	public static void BuildIntro()
	{
		new GameObject("AppCore").AddComponent<AppCore>();
		var intro = Add<IntroMenu>("IntroMenu");
		// Only the intro's view is made visible here. None of the game scene's views is set
		// visible in this file.
		intro.gameObject.AddComponent<View>().isVisible = true;
		intro.Play = Button("Play", intro.gameObject);
		intro.MoreGames = Button("More Games", intro.gameObject);
		intro.Unity3DGames = Button("Unity3D Games", intro.gameObject);
	}

	/// <summary>A car prefab: a rigidbody root with the Car script and a boxed body.</summary>
	static GameObject CarPrefab(string name)
	{
		// The Rigidbody sits on the root, so Car's rigidbody shortcut on the same object finds it.
		// The 2 x 1.5 x 4 box sits on a child.
		var car = Add<Rigidbody>(name).gameObject;
		car.AddComponent<Car>();
		Add<BoxCollider>("Body", car).size = new Vector3(2f, 1.5f, 4f);
		// As a prefab the car leaves the scene, so it gets no Awake or FixedUpdate and
		// FindObjectsOfType never returns it; only copies made with Instantiate run.
		return Player.MakePrefab(car);
	}

	public static void BuildGame(int level)
	{
		var main = Add<Camera>("Main Camera");
		main.tag = "MainCamera";
		main.gameObject.AddComponent<CarCamera>();
		var adCamera = Add<Camera>("Ad Camera");
		Add<ViewSwitcher>("ViewSwitcher");
		Add<Watchtower>("Watchtower");
		// Added by class name, which is looked up by reflection. If no such type exists, an error
		// is logged and the object is left without the component.
		new GameObject("DebugUtils").AddComponent("DebugUtils");
		Add<ShortcutManager>("ShortcutManager");
		Add<Hacks>("Hacks");

		var game = Add<GameManager>("GameManager");
		game.lvl_num = level;
		game.cam1 = main;
		game.cam2 = adCamera;
		game.Cars = new List<GameObject> { CarPrefab("Coupe"), CarPrefab("SUV"), CarPrefab("Van") };
		game.defaultCar = CarPrefab("Player Car");

		new GameObject("Cars");
		var parking = Add<ParkingArea>("ParkingArea");
		var green = Add<BoxCollider>("Green Space");
		green.isTrigger = true;
		green.size = new Vector3(2.3f, 2.5f, 6f);
		green.gameObject.AddComponent<GreenParkingSpace>();
		// The trigger box becomes the prefab for parking spaces and leaves the scene.
		parking.GOSpace = Player.MakePrefab(green.gameObject);
		// Two parking areas, centred at z = 0 and z = 12, each scaled 25 wide and 6 deep.
		foreach (var z in new[] { 0f, 12f })
		{
			var area = new GameObject("Area");
			area.transform.position = new Vector3(0, 0, z);
			area.transform.localScale = new Vector3(25, 1, 6);
			parking.Areas.Add(new Area { GOArea = area });
		}

		var hud = Add<HUD>("HUD");
		var hudView = hud.gameObject.AddComponent<View>();
		hud.TimerLabel = Label("Time", hud.gameObject);
		hud.ScoreLabel = Label("Score", hud.gameObject);
		hud.SpeedLabel = Label("Speed", hud.gameObject);
		hud.DamageSlider = Add<UISlider>("Damage", hud.gameObject);
		hud.DamageSlider.foreground = Add<UISprite>("Foreground", hud.DamageSlider.gameObject).transform;
		hud.bonusView = Add<View>("Bonus", hud.gameObject);
		// The bonus view is listed as a subview of the HUD's view as well as being its child
		// object.
		hudView.subviews.Add(hud.bonusView);
		hud.bonusScore = Label("Bonus Score", hud.bonusView.gameObject);
		hud.bonusTime = Label("Bonus Time", hud.bonusView.gameObject);

		var hud3D = Add<HUD3D>("HUD3D");
		hud3D.arrowCamera = Add<Arrow>("Arrow Camera", hud3D.gameObject);
		hud3D.arrowGoal = Add<Arrow>("Arrow Goal", hud3D.gameObject);

		var mainMenu = Add<MainMenu>("MainMenu");
		mainMenu.gameObject.AddComponent<View>();
		mainMenu.Play = Button("Play", mainMenu.gameObject);
		mainMenu.Quit = Button("Quit", mainMenu.gameObject);

		var pause = Add<GamePauseMenu>("GamePauseMenu");
		pause.gameObject.AddComponent<View>();
		pause.Resume = Button("Resume", pause.gameObject);
		pause.Restart = Button("Restart", pause.gameObject);
		pause.Quit = Button("Quit", pause.gameObject);

		var over = Add<GameOverMenu>("GameOverMenu");
		over.gameObject.AddComponent<View>();
		over.score = Label("Score", over.gameObject);
		over.restartGame = Button("Restart", over.gameObject);
		over.submitScore = Button("Submit", over.gameObject);
		over.scoreboard = Button("Scoreboard", over.gameObject);
		over.quit = Button("Quit", over.gameObject);

		var submit = Add<SubmitScore>("SubmitScore");
		submit.gameObject.AddComponent<View>();
		Label("Title", submit.gameObject, "Your name:");
		submit.inputName = Add<UIInput>("Name", submit.gameObject);
		submit.submit = Button("Submit", submit.gameObject);
		BackButton("Cancel", submit.gameObject);

		var board = Add<LeaderBoard>("LeaderBoard");
		board.gameObject.AddComponent<View>();
		board.loadingLabel = Label("Loading", board.gameObject);
		board.dragPanel = Add<UIPanel>("Panel", board.gameObject);
		board.entryParent = new GameObject("Entries").transform;
		// Entries hang under the drag panel, so they share its View when the screen is listed.
		board.entryParent.parent = board.dragPanel.transform;
		var entry = Add<LeaderBoardEntry>("Entry");
		entry.playerName = Label("Name", entry.gameObject);
		entry.playerScore = Label("Score", entry.gameObject);
		board.entryPrefab = Player.MakePrefab(entry.gameObject).GetComponent<LeaderBoardEntry>();
		BackButton("Back", board.gameObject);

		var score = Add<ScoreManager>("ScoreManager");
		// Both keys have slope -1, which matches the straight line between them, so the curve is
		// exactly 1 - t. At t = 0.5 it gives 0.5.
		score.bonusCurve = new AnimationCurve(new Keyframe(0, 1, -1, -1), new Keyframe(1, 0, -1, -1));
		score.leaderScoreBoard = score.gameObject.AddComponent<dreamloLeaderBoard>();
	}
}
