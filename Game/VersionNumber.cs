using UnityEngine;

public class VersionNumber : MonoBehaviour
{
    public string version;

    //Displays the version in the lower left corner
	void OnGUI () {
		GUI.Label(new Rect(0, Screen.height - 20, 200, 20), version);
	}
}
