/*
 * Intro screen: Play loads the loading_game scene, and the other two buttons open web pages.
 */
using UnityEngine;

public class IntroMenu : Singleton<IntroMenu> {

	#region Public Members

	public ExtendedButton Play;
	public ExtendedButton MoreGames;
	public ExtendedButton Unity3DGames;

	#endregion
	#region MonoBehaviour Events


	 void Start () {
		Play.ClickEvent += OnPlay;
		MoreGames.ClickEvent += OnMoreGames;
		Unity3DGames.ClickEvent += OnUnity3DGames;
	}


	#endregion


	void OnPlay(){
		Application.LoadLevel("loading_game");
	}

	void OnMoreGames(){
		Application.OpenURL ("http://games-portal.example/racing-games");
	}

	void OnUnity3DGames(){
		Application.OpenURL ("http://games-portal.example/strategy-game");
	}

}
