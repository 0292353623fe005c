/*
 * Name entry view. Submit clears the leaderboard, saves the current score under the typed name and
 * shows the leaderboard view.
 */
using UnityEngine;

public class SubmitScore : ManlySingleton<SubmitScore> {


	public UIInput inputName;

	public ExtendedButton submit;
	public UIButton cancel;

	void Awake () {
		submit.ClickEvent += OnSubmit;
	}

	void OnSubmit () {
		LeaderBoard.Instance.Clear();
		ScoreManager.Instance.SaveScoreAs(inputName.text);
		ViewSwitcher.ShowView<LeaderBoard>();
	}
}
