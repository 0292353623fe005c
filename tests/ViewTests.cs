using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Records the messages its object gets (views' messages, and Hit for NguiRepeatButton).
class Recorder : MonoBehaviour
{
	public List<string> got = new List<string>();
	void OnViewEnter() { got.Add("OnViewEnter"); }
	void OnViewExit() { got.Add("OnViewExit"); }
	void OnViewEnterDone() { got.Add("OnViewEnterDone"); }
	void OnViewExitDone() { got.Add("OnViewExitDone"); }
	void Hit() { got.Add("Hit"); }
}

// PLAN jobs 15 (views), 16 (tweened views and buttons), 17 (dialogs).
public class ViewTests
{
	public ViewTests() { TestScene.Reset(); }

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
		new GameObject(name + " label").AddComponent<UILabel>().transform.parent = button.transform;
		return button;
	}

	static void Click(ChangeViewButton.Type type, View target = null, bool hideIfVisible = false)
	{
		var button = new GameObject("button").AddComponent<ChangeViewButton>();
		button.type = type; button.targetView = target; button.hideIfVisible = hideIfVisible;
		button.SendMessage("OnClick");
	}

	static bool[] Visible(params View[] views) { return views.Select(v => v.isVisible).ToArray(); }

	[Fact]
	public void SwitcherShowsAtStartSwitchesGoesBackAndHides()
	{
		new GameObject("ViewSwitcher").AddComponent<ViewSwitcher>();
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
		Assert.Equal(new[] { true, false, false, false }, Visible(menu, sub, options, popup));
		Assert.False(box.gameObject.activeSelf);
		Assert.Same(messageBox, MessageBox.Instance);

		Click(ChangeViewButton.Type.Change, options);
		Assert.Equal(new[] { false, true }, Visible(menu, options));
		Click(ChangeViewButton.Type.Back);
		Assert.Equal(new[] { true, false }, Visible(menu, options));
		Assert.Same(menu, ViewSwitcher.Instance.GetLastView());
		Click(ChangeViewButton.Type.Change, sub);
		ViewSwitcher.ShowView(popup);
		Assert.Equal(new[] { true, true, true }, Visible(menu, sub, popup));
		Click(ChangeViewButton.Type.Change, menu, true);
		Assert.Equal(new[] { false, true }, Visible(menu, sub));
		Assert.Same(popup, ViewSwitcher.Instance.GetLastView());
		Click(ChangeViewButton.Type.Hide);
		Assert.Equal(new[] { false, false, true }, Visible(menu, sub, popup));
		Assert.Null(ViewSwitcher.Instance.GetLastView());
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
		view.SetVisible(true);
		view.SetVisible(false);
		view.SetVisible(true);
		Player.Run(0.1f);
		Assert.Equal("Enter OnViewEnter Exit OnViewExit Enter OnViewEnter", string.Join(" ", got));
		got.Clear();
		Player.Run(0.2f);
		Assert.Equal("EnterDone OnViewEnterDone", string.Join(" ", got));
		view.SetVisible(false);
		Player.Run(0.1f);
		Assert.True(view.gameObject.activeSelf);
		Player.Run(0.2f);
		Assert.Equal("EnterDone OnViewEnterDone Exit OnViewExit ExitDone OnViewExitDone", string.Join(" ", got));
		Assert.False(view.gameObject.activeSelf);
	}

	static TweenPosition Mover(GameObject go, Vector3 to, float duration = 1f)
	{
		var tween = go.AddComponent<TweenPosition>();
		tween.to = to; tween.duration = duration;
		return tween;
	}

	[Fact]
	public void MultiTweenViewPlaysItsTweensBothWaysAndResetsOnInstantExit()
	{
		new GameObject("ViewSwitcher").AddComponent<ViewSwitcher>();
		var view = View<MultiTweenView>("panel");
		view.duration = 0.5f;
		view.tweens.Add(Mover(view.gameObject, new Vector3(10, 0, 0), 3f));
		Player.Frame();
		ViewSwitcher.ShowView(view);
		Player.Run(0.26f);
		Assert.InRange(view.transform.localPosition.x, 4.9f, 5.3f);
		Player.Run(0.3f);
		Assert.Equal(10, view.transform.localPosition.x);
		Assert.False(view.tweens[0].enabled);
		view.SetVisible(false);
		Player.Run(0.26f);
		Assert.InRange(view.transform.localPosition.x, 4.7f, 5.1f);
		view.SetVisible(true);
		Player.Run(0.1f);
		view.SetVisible(false, true);
		Assert.Equal(0, view.transform.localPosition.x);
		Player.Run(0.1f);
		Assert.Equal(0, view.transform.localPosition.x);
	}

	[Fact]
	public void PosRotTweenViewTweensPositionAndRotationAndJumpsWhenInstant()
	{
		var view = View<PosRotTweenView>("view");
		view.fromRotation = Quaternion.identity;
		view.toPosition = new Vector3(0, 5, 0);
		view.toRotation = Quaternion.Euler(0, 90, 0);
		view.duration = 0.5f;
		Player.Frame();
		view.SetVisible(true);
		Player.Run(0.26f);
		Assert.InRange(view.transform.localPosition.y, 2.4f, 2.7f);
		Assert.InRange(view.transform.localEulerAngles.y, 43, 48);
		Player.Run(0.3f);
		Assert.Equal(new Vector3(0, 5, 0), view.transform.localPosition);
		view.SetVisible(false);
		Player.Run(0.6f);
		Assert.Equal(Vector3.zero, view.transform.localPosition);
		Assert.InRange(Quaternion.Angle(Quaternion.identity, view.transform.localRotation), 0, 0.1f);
		view.SetVisible(true, true);
		Assert.Equal(new Vector3(0, 5, 0), view.transform.localPosition);
	}

	[Fact]
	public void TweenButtonPlaysForwardThenBackwardOnEachClick()
	{
		var button = new GameObject("button").AddComponent<TweenButton>();
		button.forward = true;
		var tween = Mover(new GameObject("target"), new Vector3(0, 4, 0), 0.2f);
		button.tweens.Add(tween);
		Player.Run(0.3f);
		Assert.Equal(Vector3.zero, tween.transform.localPosition);
		button.SendMessage("OnClick");
		Player.Run(0.3f);
		Assert.Equal(new Vector3(0, 4, 0), tween.transform.localPosition);
		button.SendMessage("OnClick");
		Player.Run(0.1f);
		Assert.InRange(tween.transform.localPosition.y, 1.9f, 2.1f);
		Player.Run(0.2f);
		Assert.Equal(Vector3.zero, tween.transform.localPosition);
	}

	[Fact]
	public void TweenPreviewDrawsTheEndsAndTheDesignerPosition()
	{
		var parent = new GameObject("parent");
		parent.transform.position = new Vector3(10, 0, 0);
		var preview = new GameObject("preview").AddComponent<TweenPreview>();
		preview.transform.parent = parent.transform;
		preview.designerPosition = new Vector3(0, 0, 3);
		preview.OnDrawGizmosSelected();
		Assert.Empty(Player.ScreenLines);
		var tween = Mover(preview.gameObject, new Vector3(0, 2, 0));
		tween.from = new Vector3(1, 0, 0);
		preview.OnDrawGizmosSelected();
		Assert.Equal(new[] { "sphere (11.0, 0.0, 0.0) r 0.10 " + Color.red, "sphere (10.0, 2.0, 0.0) r 0.10 " + Color.green,
			"sphere (10.0, 0.0, 3.0) r 0.10 " + Color.blue }, Player.ScreenLines);
	}

	internal static MessageBox MessageBoxView()
	{
		var box = View<View>("MessageBox").gameObject.AddComponent<MessageBox>();
		box.message = new GameObject("message").AddComponent<UILabel>();
		box.okButton = Button("ok", box.transform);
		return box;
	}

	[Fact]
	public void MessageBoxShowsTheMessageAndOkCallsBackAndReturns()
	{
		new GameObject("ViewSwitcher").AddComponent<ViewSwitcher>();
		var menu = View<View>("menu", true);
		var box = MessageBoxView();
		Player.Frame();
		int called = 0;
		MessageBox.Show("Not enough chips", () => called++, "back");
		Assert.Equal("Not enough chips", box.message.text);
		Assert.Equal("back", box.okButton.GetComponentInChildren<UILabel>().text);
		Assert.Equal(new[] { false, true }, Visible(menu, box.GetComponent<View>()));
		box.okButton.SendMessage("OnPress", false);
		Assert.Equal(0, called);
		box.okButton.SendMessage("OnPress", true);
		Assert.Equal(1, called);
		Assert.Equal(new[] { true, false }, Visible(menu, box.GetComponent<View>()));
	}

	[Fact]
	public void YesNoDialogCallsTheAnsweredCallbackAndReturns()
	{
		new GameObject("ViewSwitcher").AddComponent<ViewSwitcher>();
		var menu = View<View>("menu", true);
		var dialog = View<View>("YesNoDialog").gameObject.AddComponent<YesNoDialog>();
		dialog.questionLabel = new GameObject("question").AddComponent<UILabel>();
		dialog.yesButton = Button("yes");
		dialog.noButton = Button("no");
		Player.Frame();
		var got = new List<string>();
		YesNoDialog.Show("Quit?", () => got.Add("yes"), () => got.Add("no"));
		Assert.Equal("Quit?", dialog.questionLabel.text);
		Assert.False(menu.isVisible);
		dialog.noButton.SendMessage("OnPress", true);
		Assert.True(menu.isVisible);
		YesNoDialog.Show("Sure?", () => got.Add("yes"), null);
		dialog.yesButton.SendMessage("OnPress", true);
		dialog.noButton.SendMessage("OnPress", true);
		Assert.Equal(new[] { "no", "yes" }, got);
		Assert.True(menu.isVisible);
	}
}
