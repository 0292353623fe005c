/*
 * Editor-only helper that, on every editor update, snaps each direct child's local position to
 * multiples of unit, and destroys itself in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Grid : MonoBehaviour {

	public Vector3 unit;

	void Start () {
		if (Application.isPlaying) { Destroy(this); return; }
	}
	
	void Update () {
		foreach(Transform t in transform) {
			Vector3 pos = t.localPosition;
			float[] coords = new float[3];
			
			for (int i = 0; i < 3; ++i) {
				// An axis with a zero unit is set to 0 rather than divided by zero. For example,
				// unit.x = 2 rounds 3.1 to 4.
				if(unit[i] == 0) {
					coords[i] = 0;
				} else
					coords[i] = Mathf.Round(pos[i] / unit[i]) * unit[i];
			}
			Vector3 p = new Vector3(coords[0], coords[1], coords[2]);
			
			if (p != pos) t.localPosition = p;
		}
	}
}
