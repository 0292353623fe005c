using UnityEngine;

/// <summary>
/// Copies the target transform's scale, basically. Sometimes it's good to scale up and outline a game object for instance.
/// </summary>
public class CopyScale : MonoBehaviour {
	public Transform target;
	public Vector3 increment = Vector3.zero;
	public Vector3 scale = Vector3.one;
	
	private void Update(){}
	
	//Skin and child outlines
	private void LateUpdate(){
		if (!target){ return; }
		// Target scale (2,2,2) with scale (1,1,1) and increment (0.1,0.1,0.1) gives (2.1,2.1,2.1).
		Vector3 newScale = Vector3.Scale (target.localScale, scale) + increment;
		if (newScale != transform.localScale){
			transform.localScale = newScale;
		}
	}
}
