/*
 * Tests views, the view switcher, tweened views and buttons, the tween preview gizmos, and the
 * message and yes/no dialogs. The internal helpers View, Button, Switcher and MessageBoxView also
 * build the UI for ShopTests. Shown lists the names of visible views, and most assertions compare
 * that list after each step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Kind = ChangeViewButton.Type;

// Records the messages it gets.
class Recorder : MonoBehaviour
{
	/// <summary>
	/// Messages are appended in arrival order, so the tests can check their order against the C#
	/// events.
	/// </summary>
	public List<string> got = new List<string>();
	void OnViewEnter() => got.Add("OnViewEnter");
	void OnViewExit() => got.Add("OnViewExit");
	void OnViewEnterDone() => got.Add("OnViewEnterDone");
	void OnViewExitDone() => got.Add("OnViewExitDone");
	void Hit() => got.Add("Hit");
}

// Views, tweened views and buttons, dialogs.
public class ViewTests
{
	public ViewTests() { TestScene.Reset(); }

	/// <summary>
	/// Internal so that ShopTests can build its views the same way.
	/// </summary>
	internal static T View<T>(string name, bool showAtStart = false) where T : View
	{
		var view = new GameObject(name).AddComponent<T>();
		view.showAtStart = showAtStart;
		return view;
	}

	internal static ExtendedButton Button(string name, Transform parent = null)
	{
		var button = new GameObject(name).AddComponent<ExtendedButton>();
		button.transform.parent = parent;
		// Every button gets a child label, which the message box and shop tests read for its text.
		new GameObject(name + " label").AddComponent<UILabel>().transform.parent = button.transform;
		return button;
	}

	internal static void Switcher() { new GameObject("ViewSwitcher").AddComponent<ViewSwitcher>(); }

	// Clicks a new ChangeViewButton; returns the visible views.
	static string Click(Kind type, View target = null, bool hideIfVisible = false)
	{
		var button = new GameObject("button").AddComponent<ChangeViewButton>();
		button.type = type; button.targetView = target; button.hideIfVisible = hideIfVisible;
		button.SendMessage("OnClick");
		return Shown();
	}

	/// <summary>
	/// The names come in the order FindObjectsOfType returns them.
	/// </summary>
	static string Shown() => string.Join(" ", Object.FindObjectsOfType(typeof(View)).Cast<View>().Where(v => v.isVisible).Select(v => v.name));

	[Fact]
	public void SwitcherShowsAtStartSwitchesGoesBackAndHides()
	{
		Switcher();
		var menu = View<View>("menu", true);
		var sub = View<View>("sub");
		menu.subviews.Add(sub);
		var options = View<View>("options");
		var popup = View<View>("popup");
		popup.independent = true;
		var box = View<View>("box");
		box.inactiveWhenHidden = true;
		var messageBox = box.gameObject.AddComponent<MessageBox>();
		Player.Frame();
		// A view that is inactive when hidden starts inactive, yet MessageBox.Instance already
		// points at it.
		Assert.False(box.gameObject.activeSelf);
		Assert.Same(messageBox, MessageBox.Instance);
		// Changing to options replaces menu, Back brings menu back, and changing to sub, a subview
		// of menu, shows both. The popup is independent, so a change to the already visible menu
		// with hideIfVisible hides menu but leaves sub and popup; Hide then leaves only the
		// independent popup.
		var shown = Shown() + "|" + Click(Kind.Change, options) + "|" + Click(Kind.Back) + "|" + Click(Kind.Change, sub);
		ViewSwitcher.ShowView(popup);
		shown += "|" + Click(Kind.Change, menu, true);
		Assert.Equal("menu|options|menu|menu sub|sub popup|popup", shown + "|" + Click(Kind.Hide));
	}

	[Fact]
	public void ViewRaisesEventsSendsMessagesAndGoesInactiveAfterExit()
	{
		var view = View<View>("view");
		view.duration = 0.2f;
		view.inactiveWhenHidden = true;
		var got = view.gameObject.AddComponent<Recorder>().got;
		view.EnterEvent += () => got.Add("Enter");
		view.ExitEvent += () => got.Add("Exit");
		view.EnterDoneEvent += () => got.Add("EnterDone");
		view.ExitDoneEvent += () => got.Add("ExitDone");
		Player.Frame();
		// The three calls in one frame raise Enter, Exit and Enter with no Done events; only the
		// last enter finishes in the 0.3 s, which is more than the 0.2 s duration. Each C# event
		// comes before its matching message.
		view.SetVisible(true); view.SetVisible(false); view.SetVisible(true);
		Player.Run(0.3f);
		view.SetVisible(false);
		Player.Run(0.3f);
		Assert.Equal("Enter OnViewEnter Exit OnViewExit Enter OnViewEnter EnterDone OnViewEnterDone Exit OnViewExit ExitDone OnViewExitDone",
			string.Join(" ", got));
		Assert.False(view.gameObject.activeSelf);
	}

	static TweenPosition Mover(GameObject go, float y, float duration)
	{
		var tween = go.AddComponent<TweenPosition>();
		tween.to = new Vector3(0, y, 0); tween.duration = duration;
		return tween;
	}

	[Fact]
	public void MultiTweenViewAndTweenButtonPlayTheirTweensBothWays()
	{
		Switcher();
		var view = View<MultiTweenView>("panel");
		view.duration = 0.5f;
		// The tween's own duration is 3 s but the view's is 0.5 s, and the expected numbers follow
		// the view's: 0.24 s gives about 5 of 10.
		view.tweens.Add(Mover(view.gameObject, 10, 3));
		var button = new GameObject("button").AddComponent<TweenButton>();
		button.forward = true;
		button.tweens.Add(Mover(new GameObject("target"), 4, 0.2f));
		var at = "";
		System.Action see = () => at += Mathf.Round(view.transform.localPosition.y) + " " + Mathf.Round(button.tweens[0].transform.localPosition.y) + "|";
		Player.Run(0.1f); see();
		Time.timeScale = 0;   // NGUI tweens on while the game is paused
		ViewSwitcher.ShowView(view);
		button.SendMessage("OnClick");
		// The button's 0.2 s tween has finished at 4, and both tweens run while timeScale is 0.
		Player.Run(0.24f); see();
		Player.Run(0.3f); see();
		view.SetVisible(false);
		button.SendMessage("OnClick");
		// Hiding and a second click play both tweens back: 0.3 s of the view's 0.5 s leaves it at
		// 4, and the button's tween has returned to 0.
		Player.Run(0.3f); see();
		view.SetVisible(true);
		// An instant hide jumps to the start without waiting a frame.
		view.SetVisible(false, true); see();
		Assert.Equal("0 0|5 4|10 4|4 0|0 0|", at);
	}

	[Fact]
	public void PosRotTweenViewTweensPositionAndRotationAndJumpsWhenInstant()
	{
		var view = View<PosRotTweenView>("view");
		view.fromRotation = Quaternion.identity;
		view.toPosition = new Vector3(0, 5, 0);
		view.toRotation = Quaternion.Euler(0, 90, 0);
		view.duration = 0.5f;
		var at = "";
		System.Action see = () => at += view.transform.localPosition + " " + Mathf.Round(view.transform.eulerAngles.y) + "|";
		Player.Frame();
		view.SetVisible(true);
		// 0.26 s of 0.5 s is 52 percent: 2.6 of 5 m and 46.8, rounded to 47, of 90 degrees.
		Player.Run(0.26f); see();
		Player.Run(0.3f); see();
		view.SetVisible(false);
		Player.Run(0.6f); see();
		// An instant show jumps straight to the end position and rotation.
		view.SetVisible(true, true); see();
		Assert.Equal("(0.0, 2.6, 0.0) 47|(0.0, 5.0, 0.0) 90|(0.0, 0.0, 0.0) 0|(0.0, 5.0, 0.0) 90|", at);
	}

	[Fact]
	public void TweenPreviewDrawsTheEndsAndTheDesignerPosition()
	{
		var preview = new GameObject("preview").AddComponent<TweenPreview>();
		preview.transform.parent = new GameObject("parent").transform;
		preview.transform.parent.position = new Vector3(10, 0, 0);
		preview.designerPosition = new Vector3(0, 0, 3);
		// The tween goes from (1, 0, 0) to (0, 2, 0) in the parent's space. Under the parent at x
		// 10, the start is drawn red at (11, 0, 0), the end green at (10, 2, 0) and the designer
		// position blue at (10, 0, 3).
		Mover(preview.gameObject, 2, 1).from = new Vector3(1, 0, 0);
		preview.OnDrawGizmosSelected();
		Assert.Equal(new[] { "sphere (11.0, 0.0, 0.0) r 0.10 " + Color.red, "sphere (10.0, 2.0, 0.0) r 0.10 " + Color.green,
			"sphere (10.0, 0.0, 3.0) r 0.10 " + Color.blue }, Player.ScreenLines);
	}

	/// <summary>
	/// Internal so that ShopTests gets the same message box, with a message label and an ok button.
	/// </summary>
	internal static MessageBox MessageBoxView()
	{
		var box = View<View>("MessageBox").gameObject.AddComponent<MessageBox>();
		box.message = new GameObject("message").AddComponent<UILabel>();
		box.okButton = Button("ok", box.transform);
		return box;
	}

	[Fact]
	public void DialogsShowTheirTextsCallTheAnsweredCallbackAndReturn()
	{
		Switcher();
		View<View>("menu", true);
		var box = MessageBoxView();
		var dialog = View<View>("YesNoDialog").gameObject.AddComponent<YesNoDialog>();
		dialog.questionLabel = box.message;
		dialog.yesButton = Button("yes");
		dialog.noButton = Button("no");
		Player.Frame();
		var got = new List<string>();
		// The third argument becomes the ok button's text, and showing the box hides the menu.
		MessageBox.Show("Not enough chips", () => got.Add("ok"), "back");
		Assert.Equal("Not enough chips back MessageBox", box.message.text + " " + box.okButton.label.text + " " + Shown());
		box.okButton.SendMessage("OnPress", true);
		Assert.Equal("menu", Shown());
		YesNoDialog.Show("Quit?", () => got.Add("yes"), () => got.Add("no"));
		// The yes/no dialog shares the message box's label, so the question appears there.
		Assert.Equal("Quit? YesNoDialog", box.message.text + " " + Shown());
		dialog.noButton.SendMessage("OnPress", true);
		// A null no-callback is allowed; pressing yes still calls yes and returns to menu.
		YesNoDialog.Show("Sure?", () => got.Add("yes"), null);
		dialog.yesButton.SendMessage("OnPress", true);
		Assert.Equal("ok no yes menu", string.Join(" ", got) + " " + Shown());
	}
}
