/*
 * Pause screen whose buttons resume, restart or quit through GameManager and then show the HUD or
 * the main menu.
 */
using UnityEngine;

public class GamePauseMenu : Singleton<GamePauseMenu> {


	public ExtendedButton Quit;
	public ExtendedButton Restart;
	public ExtendedButton Resume;

	void Awake () {

		Quit.ClickEvent += OnQuit;
		Restart.ClickEvent += OnRestart;
		Resume.ClickEvent += OnResume;

		// Delegates run in the order they were added, so Quit and Restart restore time scale after
		// their own handlers have run.
		Quit.ClickEvent += GameManager.Instance.Resume;
		Restart.ClickEvent += GameManager.Instance.Resume;
	}



	public void Show() {
		ViewSwitcher.ShowView(this);
	}

	void OnResume () {
		GameManager.Instance.Resume();
		HUD.Instance.Show();
	}

	void OnRestart () {
		GameManager.Instance.Restart();
		HUD.Instance.Show();
	}

	void OnQuit () {
		GameManager.Instance.Quit();
		MainMenu.Instance.Show();
	}
}
