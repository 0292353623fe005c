/*
 * Central game controller shared as a singleton. On start it fills the parking area with random
 * cars and places the default car, which becomes the controlled car with control off until Play.
 * Menus call Play, Pause, Resume, Restart, Quit and GameOver, which forward to ScoreManager, the
 * views and the current Car. An accepted park runs a coroutine that zooms the camera, scores the
 * park, swaps to the second camera and then loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class GameManager : Singleton<GameManager> {

    /// <summary>
    /// Index of this scene; remove_ad loads scene lvl_num + 1.
    /// </summary>
    public int lvl_num;

    public System.Collections.Generic.List<GameObject> Cars;


	private System.Collections.Generic.List<GameObject> ParkingCars;

	public GameObject defaultCar;

	public Car currentCar;

	/// <summary>
	/// Seconds a car must stay inside the goal before GreenParkingSpace accepts the park.
	/// </summary>
	public float TimeToAcceptParking = 3;

	public delegate void MyDelegate();

	// Храним абстрактный делегат
	MyDelegate myDelegate;

	bool initialized;

    public Camera cam1;
    public Camera cam2;
    public GameObject Ad_object;
	


    public void Start () {
        
        cam2.enabled = false;
        cam1.enabled = true;
        


		// Debug console commands: "n" switches to a random car and "p" pauses.
		Watchtower.AddCommand("n", SwitchRandomCar);
		Watchtower.AddCommand("p", Pause);

		if(defaultCar == null) {
			Debug.LogError("There is no default car");
			return;
		}
		
		ParkingArea.Instance.Init();
		ParkingArea.Instance.PutRandomCars();
		
		// PutTheCar returns the instance spawned in area 0, space 0, and that instance becomes the
		// controlled car.
		SwitchCar(ParkingArea.Instance.PutTheCar(defaultCar, 0, 0));
		
		currentCar.ControlOff();

	}

	public void SwitchRandomCar () {
		SwitchCar(null);
	}

	/// <summary>
	/// State for GetRandomCar: repeatOffset flips between 1 and -1 on every call, and prevIndex is
	/// the last index returned.
	/// </summary>
	int repeatOffset = 1;
	int prevIndex = -1;



	public void Update () {

		// GetKey is true on every frame the key is held, so Pause can be called many times; it
		// only acts while the HUD is the last view.
		if(Input.GetKey(KeyCode.Escape)) {
			Pause();
		}

	}

	public void SwitchCar (GameObject go) {

		CarCamera carCam = Camera.mainCamera.GetComponent<CarCamera>();

		// Each parked car plus defaultCar loses control and is tagged Parked, so only the chosen
		// target ends up tagged Controlled by this call.
		ParkingCars = ParkingArea.Instance.GetAllParkingCars();

		ParkingCars.Add(defaultCar);

		foreach(GameObject car in ParkingCars) {

			Car c = car.GetComponent<Car>();

			if(c != null) {

				c.control = false;
			
				car.tag = "Parked";

			}

		}

		GameObject target = go;
	
		// Integer Random.Range excludes the upper bound, so the defaultCar entry appended last is
		// never picked here.
		if(target == null)
			target = ParkingCars[Random.Range(0,ParkingCars.Count-1)];

		target.tag = "Controlled";
		currentCar = target.GetComponent<Car>();


		CarCamera.Instance.SmoothSwitchTarget(target.transform);

		currentCar.ControlOn();

	}

	public GameObject GetRandomCar () {

		// Example: with 5 prefabs, Range(1, 4) yields 1 to 3. If it equals the previous index, it
		// is moved by +1 or -1 in turn, so two calls in a row never return the same prefab.
		int index = Random.Range(1, Cars.Count-1);

		repeatOffset = -repeatOffset;

		if(prevIndex == index)
			index += repeatOffset;

		prevIndex = index;

		return Cars[index];
	}

	public void Play () {
		ScoreManager.Instance.GameStart();

		currentCar.ControlOn();
	}

	public void Pause () {

		// Pausing only takes effect while the HUD is the last shown view; time is frozen by
		// setting timeScale to 0.
		if(ViewSwitcher.Instance.GetLastView() == HUD.Instance.GetComponent<View>()){
			Time.timeScale = 0;
			GamePauseMenu.Instance.Show();
		}
	}

	public void Resume () {
		Time.timeScale = 1;

	}

	public void GameOver () {
		
		GameOverMenu.Instance.Show();
		currentCar.ControlOff();

	}

	public void Restart (){

		Debug.Log("Restart Function");

		ParkingArea.Instance.ResetCarsPosition();
		ScoreManager.Instance.Reset();

		SwitchRandomCar();
	}

	public void Quit () {
        ScoreManager.Instance.Quit();
		SwitchCar(ParkingArea.Instance.PutTheCar(defaultCar, 0, 0));
		currentCar.ControlOff();
	}

	public void ApprovedPark () {
        StartCoroutine(OnGoToNextLevel());
	}

	 /// <summary>
	 /// Order after a park is accepted: zoom in, bank the points, take control away, wait 2 s,
	 /// switch to cam2, wait another 2 s, then load the next scene.
	 /// </summary>
	 public IEnumerator OnGoToNextLevel () {

       CarCamera.Instance.ZoomCamera(6);

        ScoreManager.Instance.AdmitPoints();

		currentCar.ControlOff();
        yield return new WaitForSeconds(2.0f);
        
        show_ad();

        cam1.enabled = false;
        cam2.enabled = true;
        yield return new WaitForSeconds(2.0f);

        remove_ad();

    }

     public void show_ad () {
        cam1.enabled = false;
        cam2.enabled = true;
     }

     public void remove_ad () {

         // Requests the next scene by index and makes cam1 the active camera again.
         Application.LoadLevel(lvl_num + 1);
         cam1.enabled = true;
         cam2.enabled = false;
         
        
     }

	/// <summary>
	/// Starts a new round inside the same scene: resets the zoom, moves the goal to a random free
	/// space, puts the cars back and takes control of a random car.
	/// </summary>
	public void GoToNextLevel() {
		
		CarCamera.Instance.ZoomReset();

		ParkingArea.Instance.PutRandomParkingGoal();
		ParkingArea.Instance.ResetCarsPosition();
		
		SwitchRandomCar();
		
	}
	
	public void OnLogoClick () {
		Debug.Log("On Logo Click");
	}

}
