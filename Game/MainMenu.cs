/*
 * Main menu. Play starts the game and shows the HUD, and Quit resets the game and loads the intro
 * scene. Start also begins play and shows the HUD right away.
 */
using UnityEngine;

public class MainMenu : Singleton<MainMenu> {

	public ExtendedButton Play;
	public ExtendedButton Quit;

	void Start () {
		Play.ClickEvent += OnPlay;
		Quit.ClickEvent += OnQuit;

		GameManager.Instance.Play();
		HUD.Instance.Show();
	}

	public void Show(){
		ViewSwitcher.ShowView(this);
	}

	void OnPlay () {
		GameManager.Instance.Play();
		HUD.Instance.Show();
	}

	void OnQuit () {
		GameManager.Instance.Quit();
		Application.LoadLevel("intro");
	}
}
