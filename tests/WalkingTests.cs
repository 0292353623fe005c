/*
 * Tests walking and cameras: the Strider with its input and Mecanim components, the third-person
 * camera, the zoom-orbit camera, and the input switcher that chooses which walker gets control.
 * Axes and keys are set through Input and time is advanced before each check.
 */
using UnityEngine;
using Xunit;

// Walking with Strider and its input, Mecanim and cameras.
public class WalkingTests
{
	public WalkingTests() { TestScene.Reset(); }

	/// <summary>
	/// Within 0.01 m, reporting the actual position on failure.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, "at " + actual); }

	static Strider Strider(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<CharacterController>();
		return go.AddComponent<Strider>();
	}

	[Fact]
	public void StriderWalksRunsTurnsAndDrivesTheAnimator()
	{
		var strider = Strider("strider");
		strider.gameObject.AddComponent<StriderInput>();
		strider.gameObject.AddComponent<StriderMecanim>().swiftness = 1;
		var model = new GameObject("model");
		model.transform.parent = strider.transform;
		var animator = model.AddComponent<Animator>();
		var floor = new GameObject("floor");
		floor.transform.position = new Vector3(0, -1.5f, 0);
		// The floor's top face is at y -1, under the strider that starts at the origin.
		floor.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);

		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", -1);
		Player.Run(0.5f);
		// Forward at full axis for 0.5 s covers just under 0.5 m, with the animator's speed near
		// 0.5 and side speed near -0.5.
		Assert.InRange(strider.transform.position.z, 0.47f, 0.5f);
		Assert.InRange(animator.GetFloat("speed"), 0.45f, 0.5f);
		Assert.InRange(animator.GetFloat("side speed"), -0.5f, -0.45f);
		Assert.False(animator.GetBool("jump"));

		Input.SetAxis("Horizontal", 0);
		Input.SetKey(KeyCode.LeftShift, true);
		Input.SetKey(KeyCode.Space, true);
		float z = strider.transform.position.z;
		Player.Run(0.5f);
		// Holding shift doubles the distance to about 1 m in 0.5 s. Space sets the jump flag, but
		// the height stays 0 at the end.
		Assert.InRange(strider.transform.position.z - z, 0.95f, 1.01f);
		Assert.True(animator.GetBool("jump"));

		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Mouse X", 1);
		Player.Run(0.5f);
		// With the default yaw multiplier, Mouse X 1 does not turn the strider at all.
		Assert.Equal(0, strider.transform.eulerAngles.y, 3);
		strider.conf.yawMulti = 90;
		Player.Run(0.5f);
		// With yawMulti 90, half a second turns it by about 45 degrees.
		Assert.InRange(strider.transform.eulerAngles.y, 43, 45.1f);
		Assert.Equal(0, strider.transform.position.y);
	}

	[Fact]
	public void TPPCameraKeepsBehindComesCloserAtAWallAndClampsItsAngle()
	{
		var tpp = new GameObject("camera").AddComponent<TPPCamera>();
		var target = tpp.target = new GameObject("target").transform;
		tpp.distance = 4; tpp.height = 2; tpp.minAngle = -10; tpp.maxAngle = 30; tpp.mouseSensivity = 100;
		// Layer mask 1 covers only layer 0, so the wall collides until it is moved to layer 8.
		tpp.collidingLayers = 1;
		Player.Frame();
		// Behind the target at distance 4 and height 2.
		Near(new Vector3(0, 2, -4), tpp.transform.position);

		target.rotation = Quaternion.Euler(0, 90, 0);
		Player.Run(2);
		// After two seconds the camera has moved behind the target's new yaw of 90, to x -4.
		Near(new Vector3(-4, 2, 0), tpp.transform.position);

		var wall = new GameObject("wall");
		wall.transform.position = new Vector3(-2, 2, 0);
		wall.AddComponent<BoxCollider>().size = new Vector3(0.2f, 4, 4);
		Player.Frame();
		// The wall's near face is at x -1.9 (centre -2, thickness 0.2), and the camera is expected
		// 0.1 in front of it.
		Near(new Vector3(-1.8f, 2, 0), tpp.transform.position);
		wall.layer = 8;
		Player.Frame();
		Near(new Vector3(-4, 2, 0), tpp.transform.position);

		// With sensitivity 100, one press drives the angle past its limit, so it is clamped to
		// -10, and the opposite press clamps it to 30.
		tpp.angleAxis.Press(1);
		Player.Frame();
		Assert.Equal(-10, tpp.angle);
		tpp.angleAxis.Press(-1);
		Player.Frame();
		Assert.Equal(30, tpp.angle);
	}

	[Fact]
	public void ZoomOrbitOrbitsAndZoomsWithItsAxes()
	{
		var orbit = new GameObject("camera").AddComponent<ZoomOrbit>();
		orbit.transform.position = new Vector3(0, 0, -10);
		orbit.target = new GameObject("target").transform;
		orbit.orbitAxis.realAxis = "Mouse X";
		Input.SetAxis("Mouse X", 1);
		Player.Run(0.5f);   // 2.4 degrees a frame at 10 m: 60
		// 60 degrees around a target 10 m away gives (-10 sin 60, 0, -10 cos 60).
		Near(new Vector3(-8.660f, 0, -5), orbit.transform.position);

		Input.SetAxis("Mouse X", 0);
		// A 0.2 zoom shortens the distance from 10 to 9, scaling the previous position by 0.9.
		orbit.zoomAxis.Press(0.2f);
		Player.Frame();
		Near(new Vector3(-7.794f, 0, -4.5f), orbit.transform.position);
		orbit.zoomAxis.Press(1);
		Player.Run(0.2f);
		Near(Vector3.zero, orbit.transform.position);   // zoomed in to the target, not through it
	}

	[Fact]
	public void InputSwitcherTabEnablesTheNextItemOnlyAndAimsTheCamera()
	{
		var items = new MonoBehaviour[] { Strider("a"), Strider("b"), Strider("c") };
		var tpp = new GameObject("camera").AddComponent<TPPCamera>();
		var switcher = new GameObject("switcher").AddComponent<InputSwitcher>();
		switcher.items = items;
		switcher.cam = tpp;
		// Tab moves control from 0 to 1 to 2 and then wraps to 0. Only the current walker is
		// enabled, and the camera targets it.
		foreach (int at in new[] { 0, 1, 2, 0 })
		{
			Player.Frame();
			Assert.Equal(new[] { at == 0, at == 1, at == 2 }, System.Array.ConvertAll(items, i => i.enabled));
			Assert.Same(items[at].transform, tpp.target);
			Input.SetKey(KeyCode.Tab, true);
			Player.Frame();
			Input.SetKey(KeyCode.Tab, false);
		}
	}
}
