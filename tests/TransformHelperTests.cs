/*
 * Tests components that drive transforms each frame: movement and rotation over time, copying a
 * target's position or scale, aiming, standby positions, grid snapping, and forwarding triggers
 * from a child collider. Each test starts from a reset scene and places its objects by hand.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class TransformHelperTests
{
	public TransformHelperTests() { TestScene.Reset(); }

	static T Make<T>(string name, Vector3 position = default(Vector3)) where T : Component
	{
		var go = new GameObject(name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Vectors count as equal within 0.01 m; the message shows both of them.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

	[Fact]
	public void MoverAndRotorWorkInLocalSpaceOverTime()
	{
		var mover = Make<Mover>("mover");
		// Turned 90 degrees about y, the mover's local forward is world +x, so 2 m/s along local z
		// for one second is expected to reach (2, 0, 0).
		mover.transform.rotation = Quaternion.Euler(0, 90, 0);
		mover.metersPerSecond = new Vector3(0, 0, 2);
		var rotor = Make<Rotor>("rotor");
		rotor.degreesPerSecond = new Vector3(0, 45, 0);
		Player.Run(1);
		Near(new Vector3(2, 0, 0), mover.transform.position);
		// Compared to one decimal place: 45 degrees a second for one second.
		Assert.Equal(45f, rotor.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void CopiersFollowTheirTargetWithInfluenceAndOffset()
	{
		var target = new GameObject("target").transform;
		target.position = new Vector3(2, 4, 6);
		target.localScale = new Vector3(2, 2, 2);
		var parent = new GameObject("parent").transform;
		parent.position = new Vector3(10, 0, 0);
		var world = Make<CopyPosition>("world");
		world.target = target;
		// The influence keeps only x and z of the target's (2, 4, 6) and the offset adds 1 to y,
		// so the expected position is (2, 1, 6).
		world.influence = new Vector3(1, 0, 1);
		world.offset = new Vector3(0, 1, 0);
		var local = Make<Constraints>("local");
		local.transform.parent = parent;
		local.target = target;
		// In local mode the copied x and z land in the local position under the parent at x 10, so
		// the target's (2, _, 6) is expected at world (12, 0, 6).
		local.local = local.copyPosition = true;
		local.influence = new Vector3(1, 0, 1);
		var scale = Make<CopyScale>("scale");
		scale.target = target;
		// The copied scale is the target's 2 plus the 0.1 increment on each axis, giving 2.1.
		scale.increment = new Vector3(0.1f, 0.1f, 0.1f);
		Player.Frame();
		Near(new Vector3(2, 1, 6), world.transform.position);
		Near(new Vector3(12, 0, 6), local.transform.position);
		Near(new Vector3(2.1f, 2.1f, 2.1f), scale.transform.localScale);
	}

	[Fact]
	public void LookAtAndArrowAimAtTheirTarget()
	{
		var target = new GameObject("target").transform;
		target.position = new Vector3(10, 0, 0);
		var look = Make<LookAt>("look");
		look.target = target;
		var arrow = Make<Arrow>("arrow", new Vector3(0, 0, 10));
		arrow.Target = target;
		// Checked before any frame runs, so setting Target turns the arrow at once; from (0, 0,
		// 10) towards (10, 0, 0) the direction is (10, 0, -10), normalised.
		Near(new Vector3(1, 0, -1).normalized, arrow.transform.forward);
		Player.Frame();
		Near(Vector3.right, look.transform.forward);
		// Moving the target and running another frame shows that the look-at re-aims every frame,
		// not once.
		target.position = new Vector3(0, 0, -10);
		Player.Frame();
		Near(new Vector3(0, 0, -1), look.transform.forward);
	}

	[Fact]
	public void StandbyOthersSendsTheRestToStandby()
	{
		var a = Make<StandbyPosition>("a");
		var b = Make<StandbyPosition>("b");
		a.gamePosition = b.gamePosition = Vector3.one;
		a.standbyPosition = b.standbyPosition = new Vector3(0, -1, 0);
		Player.Frame();
		// Calling it on b sends a to its standby position (0, -1, 0) and leaves b at its game
		// position.
		b.StandbyOthers();
		Assert.Equal(new Vector3(0, -1, 0), a.transform.position);
		Assert.Equal(Vector3.one, b.transform.position);
	}

	[Fact]
	public void GridSnapsChildrenInTheEditorAndRemovesItselfInPlay()
	{
		var grid = Make<Grid>("grid");
		grid.unit = new Vector3(1, 0, 0.5f);
		var child = new GameObject("child").transform;
		child.parent = grid.transform;
		child.localPosition = new Vector3(1.4f, 3f, 0.8f);
		// Update is private, so reflection runs one editor-style pass. Snapping x 1.4 to unit 1
		// gives 1, y with unit 0 gives 0, and z 0.8 to unit 0.5 gives 1.
		typeof(Grid).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, null);
		Assert.Equal(new Vector3(1, 0, 1), child.localPosition);
		Player.Frame();
		// Unity's == treats a destroyed component as null, so this checks that the grid removed
		// itself during play.
		Assert.True(grid.GetComponent<Grid>() == null);
	}

	/// <summary>
	/// Stores the last collider reported by OnTriggerStay, so the test can see what reached the
	/// owner.
	/// </summary>
	class TriggerReceiver : MonoBehaviour
	{
		public Collider received;
		void OnTriggerStay(Collider other) { received = other; }
	}

	[Fact]
	public void AdditionalColliderPassesTriggersToItsParent()
	{
		var receiver = Make<TriggerReceiver>("owner");
		var extra = Make<BoxCollider>("extra");
		extra.isTrigger = true;
		extra.gameObject.AddComponent<AdditionalCollider>();
		extra.transform.parent = receiver.transform;
		// The body overlaps the child trigger at the origin and has the rigidbody needed for
		// trigger messages; the owner, which has no collider of its own, is expected to receive
		// it.
		var body = Make<BoxCollider>("body");
		body.gameObject.AddComponent<Rigidbody>();
		Player.Frame();
		Assert.Equal(body, receiver.received);
	}
}
