using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Mouse and screen helpers on the stand-in camera, raycasts and mouse messages.
public class MouseScreenTests
{
	public MouseScreenTests() { TestScene.Reset(); }

	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, "at " + actual); }

	static Vector3 Center => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

	// The main camera at z -10, looking along +z.
	static Camera MainCamera()
	{
		var go = new GameObject("camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	static BoxCollider Box(string name, Vector3 at, Vector3 size)
	{
		var box = new GameObject(name).AddComponent<BoxCollider>();
		box.transform.position = at; box.size = size;
		return box;
	}

	// What the object draws when the editor calls its gizmo method.
	static List<string> Gizmos(object o, string method)
	{
		Player.ScreenLines.Clear();
		o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		return Player.ScreenLines;
	}

	[Fact]
	public void DragAndDropFollowsTheMouseAsATriggerWithTheCursorHidden()
	{
		var cam = MainCamera();
		var box = Box("box", Vector3.zero, Vector3.one);
		var floor = Box("floor", new Vector3(0, 0, 5), new Vector3(20, 20, 0.2f));
		floor.gameObject.layer = 8;
		box.gameObject.AddComponent<DragAndDrop>().layerMask = 1 << 8;
		Input.mousePosition = Center;
		Input.SetMouseButton(0, true);
		Player.Frame();
		Assert.True(box.isTrigger);
		Assert.False(Screen.showCursor);

		Input.mousePosition = Center + new Vector3(100, -50, 0);
		Player.Run(0.1f);
		Vector3 seen = cam.WorldToScreenPoint(box.transform.position);
		Near(new Vector3(Center.x + 100, Center.y - 50, 13.9f), seen);   // a unit nearer than the floor's face
		floor.gameObject.layer = 0;
		Player.Run(0.1f);
		Near(seen, cam.WorldToScreenPoint(box.transform.position));   // nothing in the mask under it: the depth stays

		Input.SetMouseButton(0, false);
		Player.Frame();
		Assert.False(box.isTrigger);
		Assert.True(Screen.showCursor);
		Input.mousePosition = Center;
		Player.Frame();
		Near(seen, cam.WorldToScreenPoint(box.transform.position));
	}

	[Fact]
	public void CursorLockerHoldsOrToggles()
	{
		Screen.lockCursor = false;
		var locker = new GameObject("locker").AddComponent<CursorLocker>();
		locker.hold = true;
		locker.mouseButtons.Add(1);
		locker.keyCodes.Add(KeyCode.L);
		Input.SetMouseButton(1, true);
		Player.Frame();
		Assert.True(Screen.lockCursor);
		Input.SetMouseButton(1, false);
		Player.Frame();
		Assert.False(Screen.lockCursor);

		locker.hold = false;
		Input.SetKey(KeyCode.L, true);
		Player.Run(0.1f);
		Input.SetKey(KeyCode.L, false);
		Player.Frame();
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void MouseGivesThePointUnderIt()
	{
		MainCamera();
		Box("near", Vector3.zero, Vector3.one);
		var far = Box("far", new Vector3(0, 0, 3), Vector3.one);
		Input.mousePosition = Center;
		Player.Frame();
		Near(new Vector3(0, 0, -5), Mouse.GetPosition(5));
		Near(new Vector3(0, 0, -0.5f), Mouse.GetMouseCollision());
		Near(new Vector3(0, 0, 2.5f), Mouse.GetMouseCollision(far.transform));

		Input.mousePosition = new Vector3(Screen.width, Center.y, 0);   // the right edge: 30 degrees up and down
		Near(new Vector3(10 * Mathf.Tan(30 * Mathf.Deg2Rad) * Screen.width / Screen.height, 0, 0), Mouse.GetPosition(10));
		Assert.Equal(Vector3.zero, Mouse.GetMouseCollision());
		Assert.Equal(Vector3.zero, Mouse.GetMouseCollision(far.transform));
	}

	[Fact]
	public void ScreenWatchdogForcesTheModeAndResolutionEveryFiveSeconds()
	{
		Screen.SetResolution(1024, 768, true);
		var dog = new GameObject("dog").AddComponent<ScreenWatchdog>();
		dog.screenMode = ScreenWatchdog.FullscreenMode.Window;
		dog.forceResolution = true;
		dog.width = 800; dog.height = 600;
		Player.Run(0.9f);
		Assert.True(Screen.fullScreen);
		Player.Run(0.2f);
		Assert.Equal(new object[] { 800, 600, false }, new object[] { Screen.width, Screen.height, Screen.fullScreen });

		Screen.SetResolution(1024, 768, false);
		dog.screenMode = ScreenWatchdog.FullscreenMode.Fullscreen;
		Player.Run(4.8f);
		Assert.Equal(1024, Screen.width);
		Player.Run(0.2f);
		Assert.Equal(new object[] { 800, 600, true }, new object[] { Screen.width, Screen.height, Screen.fullScreen });
		Screen.SetResolution(1024, 768, false);
	}

	[Fact]
	public void ScreenWatchdogLeavesAWebPlayerAloneAndVersionNumberShowsTheVersion()
	{
		Application.isWebPlayer = true;
		new GameObject("dog").AddComponent<ScreenWatchdog>().screenMode = ScreenWatchdog.FullscreenMode.Fullscreen;
		new GameObject("version").AddComponent<VersionNumber>().version = "1.2.3";
		Player.Run(6);
		Assert.False(Screen.fullScreen);
		Assert.Equal(new[] { "1.2.3" }, Player.ScreenLines);
	}

	[Fact]
	public void CollisionVisualizerDrawsTheLatestContacts()
	{
		var visualizer = Box("car", Vector3.zero, Vector3.one).gameObject.AddComponent<CollisionVisualizer>();
		visualizer.gameObject.AddComponent<Rigidbody>();
		var wall = Box("wall", new Vector3(0.8f, 0, 0), Vector3.one);
		Player.Run(0.1f);
		Assert.Equal(new[] { "sphere (0.4, 0.0, 0.0)" }, Gizmos(visualizer, "OnDrawGizmos").ConvertAll(l => l.Substring(0, 22)));
		wall.isTrigger = true;
		Player.Frame();
		Assert.Empty(Gizmos(visualizer, "OnDrawGizmos"));
	}

	[Fact]
	public void RangeDetectorShowsItsViewInsideAndHidesItPastOutRange()
	{
		var detector = new GameObject("detector").AddComponent<RangeDetector>();
		detector.target = new GameObject("target").transform;
		detector.inRange = 5; detector.outRange = 8;
		detector.view = new GameObject("view").AddComponent<View>();
		var seen = new List<bool>();
		foreach (float x in new[] { 10, 4, 7, 9, 6 })
		{
			detector.target.position = new Vector3(x, 0, 0);
			Player.Frame();
			seen.Add(detector.view.isVisible);
		}
		Assert.Equal(new[] { false, true, true, false, false }, seen);
		var lines = Gizmos(detector, "OnDrawGizmosSelected");
		Assert.Equal(3, lines.Count);
		Assert.Contains(" r 5.00", lines[1]);
		Assert.Contains(" r 8.00", lines[2]);
	}
}
