using UnityEngine;

public class Rotor : MonoBehaviour {
	public Vector3 degreesPerSecond;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Frame-time scaling gives steady degrees per second. Rotation axes are local by default.
		transform.Rotate(degreesPerSecond * Time.deltaTime);
	}
}
