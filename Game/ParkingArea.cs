/*
 * Builds and manages the parking spaces. ParkingArea holds a list of Area strips. Init divides
 * each strip's width into spaces, fills all but some of them with random car prefabs and marks one
 * free space as the goal. Each ParkingSpace records its position, the object on it and whether it
 * is free or the goal. Cars are instantiated under the scene object named Cars.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ParkingArea : Singleton<ParkingArea> {


	public GameObject GOSpace;

	/// <summary>
	/// Added to every space's position when the spaces are built.
	/// </summary>
	public Vector3 CarPositionOffset = new Vector3(0, .5f, 0);

	public List<Area> Areas;

	public int FreeSpaces = 10;
	public int ParkingGoal = 1;

	public GameObject currentParkingGoal;

	private GameObject parent;

	void Start () {
	}


	/// <summary>
	/// Cars on occupied spaces in every area; goal spaces count as free, so the goal object is
	/// excluded.
	/// </summary>
	public List<GameObject> GetAllParkingCars () {
		List<GameObject> cars = new List<GameObject>();

		foreach(Area a in Areas) {
			cars.AddRange(a.GetAllCars());
		}

		return cars;
	}

	public int GetParkingCount () {
		int count = 0;
		foreach(Area a in Areas)
			count += a.GetParkingCount();
		
		return count;
	}


	public void ResetCarsPosition () {
		Areas.ForEach(a => a.ResetCarsPosition());
	}


	public GameObject PutTheCar (GameObject go, int areaIndex, int spaceIndex) {
		
		return Areas[areaIndex].PutTheCar(go, spaceIndex);
	}

	public void PutRandomParkingGoal () {
		var Parkings = GetAllFreeSpaces();

		// Random.Range(1, Count) never picks the first free space. For example, with 5 free spaces
		// only indices 1 to 4 can become the goal.
		var space = Parkings[Random.Range(1, Parkings.Count)];
		Debug.Log(space);
		space.PutParkingGoal();

		// The space's currentGO is now the single shared goal object, which the camera arrow
		// follows.
		HUD3D.Instance.SetNewParkingGoal(space.currentGO.transform);
	}

	public void PutGoalAt (int areaIndex, int spaceIndex) {
		Areas[areaIndex].PutParkingGoal(spaceIndex);
	}

	/// <summary>
	/// Keeps the first free space empty, removes FreeSpaces more at random and puts a random car on
	/// every space left. For example, 20 free spaces with FreeSpaces 10 fill 9. A value of 0 or
	/// less falls back to the field.
	/// </summary>
	public void PutRandomCars (int FreeSpaces = 0) {

		var Parkings = GetAllFreeSpaces();

		if(FreeSpaces <= 0)
			FreeSpaces = this.FreeSpaces;

		Parkings.RemoveAt(0);
		for(int i = 0; i < FreeSpaces; i++){
			var index = Random.Range(0, Parkings.Count);

			Parkings.RemoveAt (index);
		}

		var length = Parkings.Count;
		for(int i = 0; i < length; i++) {
			
			var park = Parkings[i];

			var car = GameManager.Instance.GetRandomCar();

			park.PutTheCar(car);
		}

	}

	public List<ParkingSpace> GetAllFreeSpaces () {
		
		List<ParkingSpace> spaces = new List<ParkingSpace>();
		
		foreach(Area a in Areas) { 
			spaces.AddRange(a.GetFreeSpaces());
		}
		
		return spaces;
	}

	public GameObject GetParentObject () {
		return parent;
	}


	/// <summary>
	/// Has to run before other calls, since spaces exist only after each Area.init. An area without
	/// GOArea gets no spaces.
	/// </summary>
	public void Init () {

		if (Areas == null || Areas.Count == 0) {
			Debug.LogError("There is no parking areas!");
			return;
		}

		foreach(Area a in Areas) {
			a.init();
		}

		// ParkingSpace.PutTheCar parents every spawned car under this object.
		parent = GameObject.Find("Cars");
		
		if(parent == null)
			Debug.LogError("There is no parent object");

		PutRandomCars(FreeSpaces);
		PutRandomParkingGoal();
	}
}

/// <summary>
/// One strip of spaces laid out along the X axis of GOArea.
/// </summary>
[System.Serializable]
public class Area {

	public GameObject GOArea;

	/// <summary>
	/// Size of one space; only x is used, as the spacing along the strip.
	/// </summary>
	Vector3 SpaceSize = new Vector3(2.3f, 2.5f, 6);

	int SpaceCount = 0;

	private float areaWidth;

	private float spaceWidth;	

	private List<ParkingSpace> spaces = new List<ParkingSpace>();

	public int GetParkingCount () {
		return SpaceCount;
	}
	
	/// <summary>
	/// spaces is not cleared, so each call appends another SpaceCount entries.
	/// </summary>
	public void init () {

		if(GOArea == null) {
			return;
		}

		areaWidth = GOArea.transform.localScale.x;
		spaceWidth = SpaceSize.x;
		
		// Example: a strip 12 wide with 2.3 spacing gives ceil(5.22) - 1 = 5 spaces.
		SpaceCount = (int)Mathf.Ceil(areaWidth / spaceWidth) - 1 ;
		
		int counter = 1;
		
		Vector3 Pos = GOArea.transform.position;
		
		// The first centre sits half a space in from the left edge: for width 12 at x = 0, that is
		// -6 + 1.15 = -4.85.
		float startPosX = Pos.x - (areaWidth / 2) + SpaceSize.x/2;
		float offsetX = 0;
		
		
		
		for (int i = 0; i < SpaceCount; i++) {
			
			ParkingSpace ps = new ParkingSpace();
			
			ps.Position = new Vector3(startPosX + offsetX, Pos.y, Pos.z) + ParkingArea.Instance.CarPositionOffset;
			
			// The next space's offset is counter times spaceWidth, giving offsets 0, 2.3, 4.6 and
			// so on.
			offsetX = counter++ * spaceWidth;
			
			
			spaces.Add(ps);
		}
	}
	
	public List<GameObject> GetAllCars () {
		List<GameObject> cars = new List<GameObject>();

		foreach(var space in spaces.Where(s => !s.Free && s.currentGO != null)) {
			cars.Add(space.currentGO);
		}

		return cars;
	}

	public void ResetCarsPosition () {
		spaces.ForEach(s => s.ResetCarPosition());
	}

	public GameObject PutTheCar (GameObject go, int index) {

		var space = GetSpace(index);
		Debug.Log(GetSpace(index));

		return space.PutTheCar(go);
	}

	public void PutParkingGoal (int index) {
		var space = GetSpace(index);

		space.PutParkingGoal();
	}

	private ParkingSpace GetSpace (int index) {
		
		// An index outside the spaces built by init throws ArgumentOutOfRangeException.
		return spaces[index];
	}
	
	public List<ParkingSpace> GetFreeSpaces () {

		return spaces.FindAll(e => e.Free);
	}
}


/// <summary>
/// A single slot. Free and IsGoal describe currentGO: a car when Free is false, the shared goal
/// object when IsGoal is true, or nothing.
/// </summary>
public class ParkingSpace {

	public Vector3 Position;

	public bool Free = true;

	public bool IsGoal = false;

	public GameObject currentGO;


	/// <summary>
	/// Runs when a park is accepted. The goal object is kept for reuse, any other object is
	/// destroyed, and the space becomes plain free.
	/// </summary>
	public void Clear () {
		if(!IsGoal) {
			MonoBehaviour.Destroy(currentGO);
		}
		
		Free = true;
		
		IsGoal = false;
	}

	public GameObject PutTheCar (GameObject go) {
		
		if(currentGO != null) {
			// DestroyImmediate removes the previous object at once, before the new car spawns in
			// the same spot.
			MonoBehaviour.DestroyImmediate(currentGO);
		}
			

		var GO = (GameObject)MonoBehaviour.Instantiate(go, Position, Quaternion.identity);

		currentGO = GO;

		GO.transform.parent = ParkingArea.Instance.GetParentObject().transform;
		Free = false;
		IsGoal = false;

		return GO;
	}

	public void PutParkingGoal () {
		
		// Only one goal object exists. It is created from GOSpace the first time and then moved to
		// each new goal space.
		if(ParkingArea.Instance.currentParkingGoal == null) {
			ParkingArea.Instance.currentParkingGoal = (GameObject)MonoBehaviour.Instantiate(ParkingArea.Instance.GOSpace, Position, Quaternion.identity);
		}
		

		currentGO = ParkingArea.Instance.currentParkingGoal;
		currentGO.transform.position = Position;

		var script = currentGO.GetComponent<GreenParkingSpace>();

		GreenParkingSpace.Instance = script;

		script.space = this;

		// The goal space stays Free, so GetAllFreeSpaces can still return it.
		Free = true;
		IsGoal = true;
	}

	public void ResetCarPosition () {
		// Only cars are reset, and goal and empty spaces are skipped. Each car returns to its
		// space with no rotation and control off.
		if(currentGO != null && !IsGoal && !Free) {
			currentGO.transform.position = Position;
			currentGO.transform.rotation = Quaternion.identity;

			var physCar = currentGO.GetComponent<Car>();
			if(physCar)
				physCar.ControlOff();
		}
	}

}
