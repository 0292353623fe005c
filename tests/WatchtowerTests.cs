/*
 * Tests the Watchtower debug panel: opening it by typed code, hotkey or touches, and what it shows
 * once open. That content covers watches, commands, modules, the console, the opacity slider
 * stored in PlayerPrefs, and the width resizer. Assertions read the text lines drawn on screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The Watchtower debug panel.
public class WatchtowerTests
{
	readonly Watchtower tower;

	public WatchtowerTests()
	{
		TestScene.Reset();
		tower = new GameObject("Tools").AddComponent<Watchtower>();
	}

	/// <summary>
	/// Matches a whole screen line exactly, not a substring.
	/// </summary>
	static bool Shows(string text) { return Player.ScreenLines.Contains(text); }

	[Fact]
	public void TypedCodeOpensPanelWithWatchesCommandsShortcutsModulesAndConsole()
	{
		tower.gameObject.AddComponent<DebugUtils>();
		tower.gameObject.AddComponent<ShortcutManager>();
		int runs = 0;
		Watchtower.AddCommand("boom", () => runs++, "blows up");
		Watchtower.AddModule(() => GUILayout.Label("module line"));
		Watchtower.Watch("speed", 3);
		Watchtower.Watch("old", 1);
		// Forgetting a watch removes it, so "old" must not be drawn.
		Watchtower.Forget("old");
		Player.Frame();
		Debug.Log("hello console");
		Player.Frame();
		// Until the code is typed, the panel title is not drawn.
		Assert.False(Shows("Watchtower:"));

		Input.inputString = "watchtower";
		Player.Frame();
		var lines = Player.ScreenLines;
		// One line has the shape of a date and time: four-digit year, month, day, then hours and
		// minutes.
		Assert.Contains(lines, l => Regex.IsMatch(l, @"^\d{4}-\d\d-\d\d \d\d:\d\d$"));
		Assert.True(Shows("speed") && Shows("3") && !Shows("old"));
		Assert.True(Shows("boom") && Shows("blows up") && Shows("help") && Shows("fps") && Shows("module line"));
		// The console entry is followed by a newline within its line.
		Assert.Contains(lines, l => l.Contains("hello console\n"));

		Player.ClickGUI("boom");
		Player.Frame();
		Player.ClickGUI("wt-close");
		Player.Frame();
		// With the panel closed, typing the command's name runs it a second time, giving 2 runs.
		Input.inputString = "boom";
		Player.Frame();
		Assert.Equal(2, runs);
		Assert.False(Shows("Watchtower:"));
	}

	[Fact]
	public void HotkeyTogglesOnlyOnceAllowed()
	{
		Player.Frame();
		// The hotkey does nothing until allowHotkey is set; after that each press toggles the
		// panel.
		Play.Execute("key BackQuote");
		Assert.False(tower.operational);
		tower.allowHotkey = true;
		Play.Execute("key BackQuote");
		Assert.True(Shows("Watchtower:"));
		Play.Execute("key BackQuote");
		Assert.False(tower.operational);
		Play.Execute("key BackQuote");
		Assert.True(tower.operational);
	}

	[Fact]
	public void FiveTouchesOpenIt()
	{
		// Four touches leave it closed; five open it.
		Input.touchCount = 4;
		Player.Frame();
		Assert.False(tower.operational);
		Input.touchCount = 5;
		Player.Frame();
		Assert.True(Shows("Watchtower:"));
	}

	[Fact]
	public void OpacitySliderIsKeptInPlayerPrefs()
	{
		PlayerPrefs.SetFloat("watchtower-background-opacity", 0.2f);
		tower.operational = true;
		Player.Frame();
		Assert.True(Shows("0.200"));
		Player.ClickGUI("0.200"); // lands in the middle of the slider
		Player.Frame();
		// The slider's middle writes 0.5 to PlayerPrefs and also sets the background texture's
		// alpha.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("watchtower-background-opacity"));
		Assert.Equal(0.5f, Watchtower.bg.normal.background.GetPixel(0, 0).a);
	}

	[Fact]
	public void ResizerFollowsMouseWhileHeld()
	{
		tower.operational = true;
		Player.Frame();
		// After clicking the handle, a 50-pixel mouse move changes the width to 370.
		Player.ClickGUI("wt-drag-horizontal");
		Player.Frame();
		Input.mousePosition += new Vector3(50, 0, 0);
		Player.Frame();
		Assert.Equal(370f, tower.width);
		// Pressing and releasing button 0 ends the drag, so the next move leaves the width at 370.
		Input.SetMouseButton(0, true);
		Player.Frame();
		Input.SetMouseButton(0, false);
		Player.Frame();
		Input.mousePosition += new Vector3(50, 0, 0);
		Player.Frame();
		Assert.Equal(370f, tower.width);
	}
}
