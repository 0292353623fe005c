/*
 * Tests zombie and mine behaviour with cars built as prefab copies. The zombie chases the car,
 * attacks it, dies from a fast hit with a sound and blood, and survives a slow hit. The mine
 * explodes only under the SUV, placing the explosion at the contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// ZombiesAI and Mine on the stand-in physics.
public class ZombieMineTests
{
	public ZombieMineTests() { TestScene.Reset(); }

	/// <summary>
	/// Makes a named, empty prefab; its copies are counted by the "(Clone)" name Unity gives
	/// instantiated objects.
	/// </summary>
	static Transform Prefab(string name) { return Player.MakePrefab(new GameObject(name)).transform; }

	// A copy of the car prefab `name`: a rigidbody root with a boxed child, 2 x 1 x 4.
	static Rigidbody Car(string name, Vector3 at)
	{
		var car = new GameObject(name);
		car.AddComponent<Rigidbody>();
		var body = new GameObject("body");
		body.transform.parent = car.transform;
		body.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
		Player.MakePrefab(car);
		// The instance is placed at the given point and its rigidbody returned so the test can set
		// its velocity.
		return ((GameObject)Object.Instantiate(car, at, Quaternion.identity)).rigidbody;
	}

	/// <summary>
	/// Counts objects whose name matches exactly, such as "blood(Clone)".
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

	static ZombiesAI Zombie()
	{
		var go = new GameObject("zombie");
		go.AddComponent<BoxCollider>();
		var animation = go.AddComponent<Animation>();
		// Each animation clip lasts one second and each death sound 2.5 s.
		foreach (var clip in new[] { "walk", "attack", "fall" }) animation.AddClip(new AnimationClip { length = 1 }, clip);
		go.AddComponent<AudioSource>();
		var zombie = go.AddComponent<ZombiesAI>();
		zombie.ani1 = "walk"; zombie.ani2 = "attack"; zombie.ani3 = "fall";
		zombie.die1 = new AudioClip { length = 2.5f };
		zombie.die2 = new AudioClip { length = 2.5f };
		zombie.die3 = new AudioClip { length = 2.5f };
		zombie.blood = Prefab("blood");
		return zombie;
	}

	[Fact]
	public void ZombieChasesTheCoupeAttacksItAndDiesWhenHitFast()
	{
		var zombie = Zombie();
		var car = Car("Coupe", new Vector3(10, 0, 0));
		Player.Frame();
		// On the first frame the zombie faces the car at x 10 and walks.
		Assert.True(Vector3.Distance(zombie.transform.forward, Vector3.right) < 0.01f);
		Assert.True(zombie.animation["walk"].enabled);
		Player.Run(1);
		// About 2 m in the first second, stopping near x 7 by 4 s, where it switches from walk to
		// attack.
		Assert.InRange(zombie.transform.position.x, 1.9f, 2.1f);
		Player.Run(3);
		Assert.InRange(zombie.transform.position.x, 7, 7.1f);
		Assert.True(zombie.animation["attack"].enabled);
		Assert.False(zombie.animation["walk"].enabled);

		// The car hits at 8 m/s: the zombie dies, falls, plays one of its three death clips and
		// leaves one blood copy. Two seconds later there is a second blood copy and the zombie is
		// destroyed.
		car.velocity = new Vector3(-8, 0, 0);
		Player.Run(0.2f);
		Assert.True(zombie.die);
		Assert.True(zombie.animation["fall"].enabled);
		Assert.True(zombie.audio.isPlaying);
		Assert.Contains(zombie.audio.clip, new[] { zombie.die1, zombie.die2, zombie.die3 });
		Assert.Equal(1, Count("blood(Clone)"));
		Player.Run(2);
		Assert.Equal(2, Count("blood(Clone)"));
		Assert.True(zombie == null);
	}

	[Fact]
	public void ASlowHitLeavesTheZombie()
	{
		var zombie = Zombie();
		var car = Car("Coupe", new Vector3(5, 0, 0));
		// A hit at 2.9 m/s leaves the zombie standing.
		car.velocity = new Vector3(-2.9f, 0, 0);
		Player.Run(1.2f);
		car.velocity = new Vector3(-8, 0, 0);   // faster while touching: no new hit
		Player.Run(2);
		Assert.False(zombie.die);
		Assert.Equal(0, Count("blood(Clone)"));
	}

	static Mine Mine()
	{
		var go = new GameObject("mine");
		go.AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
		go.AddComponent<AudioSource>().clip = new AudioClip { length = 1.5f };
		var mine = go.AddComponent<Mine>();
		mine.explosionPrefab = Prefab("explosion");
		return mine;
	}

	[Fact]
	public void MineExplodesUnderTheSUV()
	{
		var mine = Mine();
		// 0.2 m a step: the car's front (z 2.6 - 2) overlaps the mine's side (z 0.5) by 0.1 on the first step.
		Car("SUV", new Vector3(0, 0, 2.6f)).velocity = new Vector3(0, 0, -10);
		Player.Frame();
		var explosion = GameObject.Find("explosion(Clone)").transform;
		// The front moves from z 0.6 to 0.4 against the mine's side at 0.5, so the overlap is 0.4
		// to 0.5 and the explosion is expected at its middle, 0.45.
		Assert.True(Vector3.Distance(explosion.position, new Vector3(0, 0, 0.45f)) < 0.001f);
		// up turned onto the contact normal (back) about x, so forward points up
		Assert.True(Vector3.Distance(explosion.TransformDirection(Vector3.up), new Vector3(0, 0, -1)) + Vector3.Distance(explosion.forward, Vector3.up) < 0.002f);
		Assert.True(mine.audio.isPlaying);
		// The mine is raised to y 0.1 when it explodes.
		Assert.Equal(0.1f, mine.transform.position.y, 3);
		// The mine still exists 0.9 s after the blast and is gone by 1.1 s, leaving exactly one
		// explosion.
		Player.Run(0.9f);
		Assert.True(mine != null);
		Player.Run(0.2f);
		Assert.True(mine == null);
		Assert.Equal(1, Count("explosion(Clone)"));
	}

	[Fact]
	public void OtherCarsLeaveTheMine()
	{
		var mine = Mine();
		// A Coupe on the same path and speed does not set it off.
		Car("Coupe", new Vector3(0, 0, 2.6f)).velocity = new Vector3(0, 0, -10);
		Player.Run(2);
		Assert.False(mine.exploded);
		Assert.Null(GameObject.Find("explosion(Clone)"));
	}
}
