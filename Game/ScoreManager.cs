/*
 * Keeps the score and the countdown for each park and relays leaderboard loading. A CountdownTimer
 * ticking every 1000 ms drives the HUD timer and calls GameManager.GameOver when it completes.
 * Score changes are pushed to the HUD. AdmitPoints scores a park with a bonus from bonusCurve and
 * extends the time left.
 */
using UnityEngine;

public class ScoreManager : Singleton<ScoreManager> {

	public event System.Action ScoreRefreshedEvent = () => {};
	public event System.Action NetworkErrorEvent = () => {};

	private NotifyValue<int> score = new NotifyValue<int>();

	public int Score {
		get { return score.Value;}
	}

	public AnimationCurve bonusCurve;

	public int ScorePark = 100;

	public int MaxBonusScorePark = 50;
	public int MaxBonusTimePark = 10;

	public int StartTimeToPark = 60;
	public int AdditionalParkSeconds = 10;

	public dreamloLeaderBoard leaderScoreBoard;

	private Timer timer;
	
	/// <summary>
	/// HUD.Instance and GameManager.Instance must resolve already in Awake for these subscriptions.
	/// </summary>
	void Awake () {
		timer = new CountdownTimer(1000, StartTimeToPark);
		timer.TickTimeEvent += HUD.Instance.SetTimer;
		timer.CompleteEvent += GameManager.Instance.GameOver;

		score.ValueChangeEvent += HUD.Instance.SetScore;
	}

	void Start () {
		// Forwarded through lambdas, so listeners subscribe to this manager's events rather than
		// to the leaderboard object.
		leaderScoreBoard.ScoreRefreshedEvent += () => ScoreRefreshedEvent();
		leaderScoreBoard.NetworkErrorEvent += () => NetworkErrorEvent();
	}

	public void LoadScore () {
		leaderScoreBoard.LoadScores();
	}

	public void GameStart () {
		score.Value = 0;
		timer.Start();
	}

	public void GameOver() {
		timer.Stop();
	}

	public void Reset () {
		timer.Reset(1000, StartTimeToPark);
		GameStart();
	}

	public void Quit () {
		// Reset restarts the timer through GameStart, so it is stopped again right after, with the
		// score at 0.
		Reset();
		timer.Stop();
	}

	public void SaveScoreAs (string playerName) {
		leaderScoreBoard.AddScore(playerName, Score);
	}

	public System.Collections.Generic.List<dreamloLeaderBoard.Score> GetScoreboardRank () {
		return leaderScoreBoard.ToListHighToLow();
	}


	public void AdmitPoints () {

		timer.Stop();

		// Seconds is RepeatCount minus CurrentCount, read after the timer has stopped.
		var Seconds = timer.RepeatCount - timer.CurrentCount;

		// Example: 30 gives a fraction of 0.25. If the curve returns 0.4 there, the default maxima
		// give a bonus of 20 points and 4 seconds.
		var fraction = Seconds / 120.0f;
		var BonusScore = (int)Mathf.Round(bonusCurve.Evaluate(fraction) * MaxBonusScorePark);
		var BonusTime =  (int)Mathf.Round(bonusCurve.Evaluate(fraction) * MaxBonusTimePark);
		

		score.Value += ScorePark + BonusScore;

		// The timer is re-armed with its current count plus the bonus; NextLevel later hides the
		// popup and starts it.
		timer.Reset(1000, timer.CurrentCount + BonusTime);

		HUD.Instance.ShowParkScore(ScorePark + BonusScore, BonusTime);
	}
	
	public void NextLevel () {
		HUD.Instance.HideParkScore();
		timer.Start();
	}
}
