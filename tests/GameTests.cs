using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The game's jobs, played through the scenes that Play builds and the commands it takes.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		TestScene.Reset();
		Console.SetOut(output);
		Player.SceneLoader = Play.Load;
	}

	static void Run(params string[] commands) { foreach (var c in commands) Play.Execute(c); }

	static void StartGame()
	{
		Play.BuildGame(1);
		Run("wait 0.1");
	}

	static Transform Car { get { return GameManager.Instance.currentCar.transform; } }

	static void Near(Vector3 expected, Vector3 actual) { Assert.True(expected == actual, expected + " != " + actual); }

	[Fact]
	public void IntroOpensTheLinksAndLoadsTheGameWithOneAppCore()
	{
		Play.BuildIntro();
		Run("wait 0.1", "click More Games", "click Unity3D Games");
		Assert.Contains("OpenURL http://games-portal.example/racing-games", output.ToString());
		Assert.Contains("OpenURL http://games-portal.example/strategy-game", output.ToString());
		var core = Object.FindObjectOfType(typeof(AppCore));
		Run("click Play", "wait 0.1");
		Assert.Equal(1, GameManager.Instance.lvl_num);
		Application.LoadLevel("intro");
		Run("wait 0.1");
		Assert.True(IntroMenu.Instance);
		Assert.Equal(new[] { core }, Object.FindObjectsOfType(typeof(AppCore)));
	}

	[Fact]
	public void ARoundStartsWithCarsGoalAndHud()
	{
		StartGame();
		var screen = Play.ScreenText();
		Assert.Contains("Time: 60", screen);
		Assert.Contains("Score: 0", screen);
		Assert.Contains("Speed: 0", screen);
		Assert.Equal(ParkingArea.Instance.GetParkingCount() - ParkingArea.Instance.FreeSpaces, GameObject.Find("Cars").transform.Cast<Transform>().Count());
		UnityEngine.Random.seed = 1;
		var goals = Enumerable.Range(0, 5).Select(i => { ParkingArea.Instance.PutRandomParkingGoal(); return GreenParkingSpace.Instance.transform.position; });
		Assert.True(goals.Distinct().Count() > 1);
		Near(new Vector3(-11.35f, 0.5f, 0), Car.position);
		var goal = GreenParkingSpace.Instance.transform;
		var arrow = HUD3D.Instance.arrowCamera.transform;
		Near((goal.position - arrow.position).normalized, arrow.forward);
	}

	[Fact]
	public void AxesDriveAndSteerTheCarAndTheCameraTrailsIt()
	{
		StartGame();
		var start = Car.position;
		Run("axis Vertical 1", "wait 2");
		Assert.InRange(Vector3.Distance(start, Car.position), 15f, 25f);
		Assert.Contains("Speed: 10", Play.ScreenText());
		var camera = Camera.main.transform;
		Assert.InRange(Vector3.Distance(camera.position, Car.position), 9f, 13f);
		Assert.True(Vector3.Dot(camera.forward, (Car.position - camera.position).normalized) > 0.99f);
		Run("axis Horizontal 1", "wait 1");
		Assert.InRange(Car.eulerAngles.y, 50f, 70f);
		GameManager.Instance.currentCar.ControlOff();
		var stopped = Car.position;
		Run("wait 0.5");
		Assert.Equal(stopped, Car.position);
		HUD.Instance.SetDamage(0.25f);
		Assert.Equal(0.25f, HUD.Instance.DamageSlider.sliderValue);
		Assert.Equal(Color.Lerp(Color.red, Color.green, 0.25f), HUD.Instance.DamageSlider.foreground.GetComponent<UISprite>().color);
	}

	[Fact]
	public void TheCountdownEndsInGameOver()
	{
		StartGame();
		Run("wait 30");
		Assert.Equal("Time: 30", HUD.Instance.TimerLabel.text);
		Run("axis Vertical 1", "wait 31");
		Assert.Equal("Time: 0", HUD.Instance.TimerLabel.text);
		Assert.Contains("[GameOverMenu]\n  0\n", Play.ScreenText());
		Assert.False(GameManager.Instance.currentCar.control);
		Assert.Equal(Vector3.zero, Car.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void ParkingScoresTheBonusAndLoadsTheNextLevel()
	{
		StartGame();
		Run("type fin", "wait 3.5");
		var hud = HUD.Instance;
		int bonus = int.Parse(hud.bonusScore.text) - 100;
		Assert.InRange(bonus, 45, 50);
		Assert.Equal("Score: " + (100 + bonus), hud.ScoreLabel.text);
		Assert.Equal("10", hud.bonusTime.text);
		Assert.Equal("Time: 67", hud.TimerLabel.text);
		Assert.Contains("[Bonus]", Play.ScreenText());
		Run("wait 2.5");
		Assert.True(GameManager.Instance.cam2.enabled && !GameManager.Instance.cam1.enabled);   // the ad, before the level loads
		Assert.Equal(1, GameManager.Instance.lvl_num);
		Run("wait 2");
		Assert.Equal(2, GameManager.Instance.lvl_num);
		Assert.Contains("Time: 60", Play.ScreenText());
	}

	[Fact]
	public void NextGoalInTheSameLevel()
	{
		StartGame();
		GreenParkingSpace.Instance.space.Clear();
		GameManager.Instance.GoToNextLevel();
		ScoreManager.Instance.NextLevel();
		Assert.True(GreenParkingSpace.Instance.space.IsGoal);
		var goal = GreenParkingSpace.Instance.transform.position;
		var arrow = HUD3D.Instance.arrowCamera.transform;
		Near((goal - arrow.position).normalized, arrow.forward);
		Run("wait 1.1");
		Assert.Contains("Time: 59", Play.ScreenText());
	}

	[Fact]
	public void PauseResumeRestartAndQuit()
	{
		StartGame();
		Run("key Escape");
		Assert.Contains("[GamePauseMenu]", Play.ScreenText());
		Assert.Equal(0f, Time.timeScale);
		Run("click Resume", "wait 1.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("Time: 59", Play.ScreenText());
		Run("type fin", "wait 3.5", "key Escape", "click Restart");
		Assert.Equal(0, ScoreManager.Instance.Score);
		Assert.Contains("Time: 60", Play.ScreenText());
		Near(new Vector3(-11.35f, 0.5f, 0), ParkingArea.Instance.GetAllParkingCars()[0].transform.position);
		Run("key Escape", "click Quit");
		Assert.Contains("[MainMenu]", Play.ScreenText());
	}

	[Fact]
	public void MainMenuPlaysAndQuitsToTheIntro()
	{
		StartGame();
		Run("key Escape", "click Quit", "wait 5", "click Play");
		Assert.Contains("Time: 60", Play.ScreenText());
		Run("wait 1.1");
		Assert.Contains("Time: 59", Play.ScreenText());
		Assert.True(GameManager.Instance.currentCar.control);
		Run("key Escape", "click Quit", "click Quit");
		Assert.True(IntroMenu.Instance);
	}

	[Fact]
	public void SubmittedScoresAreListedHighToLowOnAFreshOrWorkingStoreElseTheErrorShows()
	{
		StartGame();
		string store = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		ScoreManager.Instance.leaderScoreBoard.path = store;
		Run("wait 61", "click Scoreboard");
		Assert.False(LeaderBoard.Instance.loadingLabel.gameObject.activeSelf);
		File.WriteAllText(store, "Ann\t300\nZed\t50\n");
		Run("click Back", "click Submit", "click Name", "type Bob");
		Assert.Contains("Name: Bob", Play.ScreenText());
		Run("click Submit");
		var entries = LeaderBoard.Instance.entryParent.Cast<Transform>().Select(t => t.GetComponent<LeaderBoardEntry>())
			.OrderByDescending(e => e.transform.localPosition.y).Select(e => e.playerName.text + " " + e.playerScore.text);
		Assert.Equal(new[] { "Ann 300", "Zed 50", "Bob 0" }, entries);
		Run("click Back", "click Scoreboard");
		Assert.Equal(3, LeaderBoard.Instance.entryParent.Cast<Transform>().Count());
		File.Delete(store);
		Directory.CreateDirectory(store);
		Run("click Back", "click Scoreboard");
		Assert.StartsWith("Couldn't load leaderboard.", LeaderBoard.Instance.loadingLabel.text);
		Assert.Equal(Color.yellow, LeaderBoard.Instance.loadingLabel.color);
		Run("click Back", "click Submit", "click Submit");
		Assert.StartsWith("Couldn't load leaderboard.", LeaderBoard.Instance.loadingLabel.text);
		Directory.Delete(store);
	}

	[Fact]
	public void TypedCommandsSwitchTheCarAndWinTheLevel()
	{
		StartGame();
		var first = GameManager.Instance.currentCar;
		UnityEngine.Random.seed = 3;
		Run("axis Vertical 1", "wait 0.5", "type n", "axis Vertical 0");
		var left = first.transform.position;
		Assert.NotEqual(first, GameManager.Instance.currentCar);
		Assert.Equal("Controlled", Car.tag);
		var camera = Camera.main.transform;
		var from = camera.position;
		Run("wait 0.74");
		Assert.InRange(Vector3.Distance(camera.position, from), 1f, Vector3.Distance(from, Car.position));
		Run("wait 1");
		Assert.InRange(Vector3.Distance(camera.position, Car.position), 9f, 13f);
		Run("type fin");
		Near(GreenParkingSpace.Instance.transform.position, Car.position);
		Assert.Equal(left, first.transform.position);
	}
}
