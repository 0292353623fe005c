/*
 * Builds a tutorial with six tasks, including one with two key children, added in reverse and
 * numbered by name, and then performs each task's input in turn. After every input the test
 * records currentTask, which is expected to move through 0 to 5 and reach -1 when done. It then
 * restarts, checks Fallback and the enter tween of a restarted task.
 */
using UnityEngine;
using Xunit;

// The tutorial's tasks in name order, each done by its own input.
public class TutorialTests
{
	readonly Tutorial tutorial;
	readonly HoldMouseButtonTask mouse;
	readonly UIButton ok, skip;

	/// <summary>
	/// The tasks are created from 6 down to 1, so the expected order comes from the numbers in
	/// their names, not from creation order.
	/// </summary>
	public TutorialTests()
	{
		TestScene.Reset();
		tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		var t = tutorial.transform;
		skip = Button("skip");
		Task<ContinueTask>("6 continue", t).skip = skip;
		ok = Button("ok");
		Task<PressOkTask>("5 press ok", t).button = ok;
		// The multi task has hold-key children for A and B; holding A alone leaves it current and
		// holding B then finishes it.
		var multi = Task<MultiTask>("4 both keys", t);
		Task<HoldKeyTask>("a", multi.transform).key = new[] { KeyCode.A };
		Task<HoldKeyTask>("b", multi.transform).key = new[] { KeyCode.B };
		Task<MoveMouseTask>("3 move mouse", t).distanceRequired = 0.5f;
		mouse = Task<HoldMouseButtonTask>("2 hold mouse", t);
		mouse.keyNumber = new[] { 0 };
		mouse.timeRequired = 0.1f;
		// An enter tween slides the hold-mouse task to y 10 over 0.2 s; the test reads this
		// position after the task is entered and again after Fallback.
		var slide = mouse.gameObject.AddComponent<TweenPosition>();
		slide.to = new Vector3(0, 10, 0); slide.duration = 0.2f;
		mouse.enterTweens.Add(slide);
		var key = Task<HoldKeyTask>("1 hold space", t);
		key.key = new[] { KeyCode.Space };
		key.timeRequired = 0.1f;
		Player.Frame();
	}

	static T Task<T>(string name, Transform parent) where T : TutorialTask
	{
		var task = new GameObject(name).AddComponent<T>();
		task.transform.parent = parent;
		return task;
	}

	static UIButton Button(string name) => new GameObject(name).AddComponent<BoxCollider>().gameObject.AddComponent<UIButton>();

	/// <summary>
	/// Holds the key for 0.2 s, longer than the 0.1 s the timed tasks need, then releases it.
	/// </summary>
	static void Hold(KeyCode key) { Input.SetKey(key, true); Player.Run(0.2f); Input.SetKey(key, false); }

	[Fact]
	public void TasksRunInNameOrderEachOnItsInputThenTheTutorialIsDoneAndFallbackGoesBackToATaskThatCompletesAgain()
	{
		var steps = "";
		System.Action step = () => steps += tutorial.currentTask + " ";
		tutorial.Enter();
		// Without any input the first task stays current, so the first recorded step is 0.
		Player.Run(0.2f);
		step();
		Hold(KeyCode.Space);
		step();
		Input.SetMouseButton(0, true); Player.Run(0.2f); Input.SetMouseButton(0, false);
		Assert.Equal(new Vector3(0, 10, 0), mouse.transform.localPosition);
		step();
		// A single frame with Mouse X at 30 is enough to cover the 0.5 distance required.
		Input.SetAxis("Mouse X", 30); Player.Frame(); Input.SetAxis("Mouse X", 0);
		step();
		Hold(KeyCode.A);
		step();
		Hold(KeyCode.B);
		step();
		ok.SendMessage("OnClick");
		step();
		skip.SendMessage("OnClick");
		step();
		// A plain Enter after the tutorial is done leaves it at -1; Enter(true) below restarts it.
		tutorial.Enter();
		step();
		Assert.Equal("0 1 2 3 3 4 5 -1 -1 ", steps);
		tutorial.Enter(true);
		Hold(KeyCode.Space);
		Player.Run(0.2f);
		// Fallback from the hold-mouse task returns to task 0, and its tween restarts, so 0.1 s of
		// the 0.2 s slide puts it near y 5.
		mouse.Fallback();
		Assert.Equal(0, tutorial.currentTask);
		Player.Run(0.1f);
		Assert.InRange(mouse.transform.localPosition.y, 4.9f, 5.1f);
		Hold(KeyCode.Space);
		Assert.Equal(1, tutorial.currentTask);
	}
}
