/*
 * Game-over screen. Awake wires the four buttons, and Show writes the current score into the label
 * and switches to this view. Quit returns to the main menu and Restart resets the game and shows
 * the HUD. Scoreboard clears the leaderboard, shows it and requests the scores that fill it.
 */
using UnityEngine;

public class GameOverMenu : Singleton<GameOverMenu> {
	
	public ExtendedButton quit;
	public ExtendedButton restartGame;
	
	public ExtendedButton submitScore;
	public ExtendedButton scoreboard;
	
	
	public UILabel score;
	
	void Awake() {
		quit.ClickEvent += OnQuit;
		restartGame.ClickEvent += OnRestart;
		submitScore.ClickEvent += OnSubmit;
		scoreboard.ClickEvent += OnScoreboard;
	}
	
	public void SetScore(int score){
		this.score.text = "" + score;
	}

	public void Show(){
		SetScore(ScoreManager.Instance.Score);
		ViewSwitcher.ShowView(this);
	}
	
	void OnQuit(){
		GameManager.Instance.Quit();
		MainMenu.Instance.Show();
	}
	
	void OnRestart(){
		GameManager.Instance.Restart();
		HUD.Instance.Show();
	}
	
	void OnScoreboard () {
		LeaderBoard.Instance.Clear();
		ViewSwitcher.ShowView<LeaderBoard>();
		ScoreManager.Instance.LoadScore();
	}
	
	void OnSubmit () {
		ViewSwitcher.ShowView<SubmitScore>();
	}
}
