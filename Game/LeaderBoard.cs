/*
 * Scoreboard view. Clear shows a loading label and removes the old rows. When ScoreManager reports
 * refreshed scores, Populate builds one row per score from highest to lowest. A network error
 * turns the label into an error message.
 */
using UnityEngine;

public class LeaderBoard : ManlySingleton<LeaderBoard> {

	public LeaderBoardEntry entryPrefab;

	public Transform entryParent;

	public UIPanel dragPanel;

	public UILabel loadingLabel;

	public void Start () {
		ScoreManager.Instance.ScoreRefreshedEvent += Populate;
		ScoreManager.Instance.NetworkErrorEvent += IndicateError;
	}


	public void Populate () {
		Clear();

		loadingLabel.gameObject.SetActive(false);

		int y = 0;
		foreach(dreamloLeaderBoard.Score score in ScoreManager.Instance.GetScoreboardRank()) {
			LeaderBoardEntry newEntry = Instantiate(entryPrefab) as LeaderBoardEntry;
			newEntry.playerName.text = score.playerName;
			newEntry.playerScore.text = score.score.ToString();
			newEntry.transform.parent = entryParent;

			// Rows stack downward 60 units apart: the first at 0, the second at -60, the third at
			// -120.
			newEntry.transform.localPosition = Vector3.up * y;
			y -= 60;

			newEntry.transform.localScale = Vector3.one;
		}

		// The panel moves to y 116 while its clip centre is set to -116, which offsets it so the
		// content shows from the top rows again.
		Vector4 clip = dragPanel.clipRange;
		
		dragPanel.transform.localPosition = Vector3.up * 116;
		
		dragPanel.clipRange = new Vector4(clip.x, -116, clip.z, clip.w);
	}

	public void IndicateError() {
		loadingLabel.gameObject.SetActive(true);
		loadingLabel.text = "Couldn't load leaderboard.\nCheck your internet connection.";
		loadingLabel.color = Color.yellow;
		loadingLabel.transform.localScale = new Vector3(28,28,1);
	}

	/// <summary>
	/// Called before each reload, so stale rows go away and the loading label stays until Populate
	/// or IndicateError runs.
	/// </summary>
	public  void Clear() {
		loadingLabel.gameObject.SetActive(true);
		loadingLabel.text =  "Loading ...";
		loadingLabel.transform.localScale = new Vector3(36,36,1);
		loadingLabel.color = Color.gray;
		
		// getting rid of old score records in case we refresh
		entryParent.DestroyChildren();
	}
}
