using UnityEngine;

/// <summary>
/// Put some notes on gameobjects using this script
/// </summary>
public class Note : MonoBehaviour {

	/// <summary>
	/// Free text edited in the inspector for people reading the scene.
	/// </summary>
	public string note;

}
