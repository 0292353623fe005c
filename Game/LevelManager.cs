/*
 * Component with empty Start and Update; attaching it does nothing.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
