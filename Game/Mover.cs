using UnityEngine;

public class Mover : MonoBehaviour {
	public Vector3 metersPerSecond;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by frame time keeps the speed steady at any frame rate. The move is in local
		// space.
		transform.Translate(metersPerSecond * Time.deltaTime);
	}
}
