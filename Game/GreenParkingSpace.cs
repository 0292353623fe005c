/*
 * Goal trigger that accepts a park. While the Controlled car's collider sits well inside it, a
 * timed coroutine starts. If the car is still inside once TimeToAcceptParking has passed, the
 * space is cleared and ParkedEvent fires, which GameManager.ApprovedPark handles.
 */
using UnityEngine;
using System.Collections;

public class GreenParkingSpace : MonoBehaviour {

	/// <summary>
	/// Set by ParkingSpace.PutParkingGoal to the script on the current goal object.
	/// </summary>
	public static GreenParkingSpace Instance;

	public ParkingSpace space;

	public event System.Action ParkedEvent = () => {}; 
	
	bool IsInside;

	bool IsStartParking;

	void Start () {
		ParkedEvent += GameManager.Instance.ApprovedPark;
	}

	void OnTriggerStay(Collider other) {

		if(other.transform.parent.tag == "Controlled") {
			
			// this is car.X amount of accuracy
			Vector3 p1 = other.bounds.center + other.bounds.extents * 0.75f;

			Vector3 p2 = other.bounds.center - other.bounds.extents * 0.75f;
			// consider car is only parked if points are inside the bounds
			if (collider.bounds.Contains(p1) && 
			    collider.bounds.Contains(p2)) {
				
				// The wait is started only on the first inside frame. Leaving clears
				// IsStartParking, so coming back in starts a fresh wait.
				if(!IsStartParking) {
					
					IsInside = false;

					StopCoroutine("StartParking");
					
					StartCoroutine("StartParking");
					
					IsStartParking = true;
				}

				IsInside = true;
				
			} else {
				IsStartParking = false;

				IsInside = false;

			}
		}
		
	}

	IEnumerator StartParking() {

		yield return new WaitForSeconds(GameManager.Instance.TimeToAcceptParking);
		
		// IsInside is read only at the end of the wait, so a car that went out and came back in
		// still counts.
		if(IsInside) {

			space.Clear();

			ParkedEvent();
		}
    }

}
