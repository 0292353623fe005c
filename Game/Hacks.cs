/*
 * Adds a "fin" debug command that moves the current car onto the goal space, if there is one, so
 * that the park check can run.
 */
using UnityEngine;

public class Hacks : MonoBehaviour {

	public void Start () {
		Watchtower.AddCommand("fin", WinLevel);
	}

	public void WinLevel () {
		if(GreenParkingSpace.Instance) {
			GameManager.Instance.currentCar.transform.position = GreenParkingSpace.Instance.transform.position;
		}
	}

	public void Update () {
	}
}
