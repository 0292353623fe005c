/*
 * Places this transform at the target's position, in world or local space, scaled per axis by
 * influence plus offset, and does so in edit mode as well.
 */
using UnityEngine;

/// <summary>
/// [DEPRECATED] [OBSOLETE] constraints make me sad.  Consider using CopyPosition directly instead.
/// </summary>
[System.Obsolete("Use CopyPosition instead. Make yourself CopyRotation and CopyScale if you need")]
[ExecuteInEditMode]
public class Constraints : MonoBehaviour {
	public Transform target;
	public bool local;
	public bool copyPosition;
	public Vector3 offset;
	public Vector3 influence = Vector3.one;
	
	private void Start(){}
	
	/// <summary>
	/// Runs in LateUpdate so any moves the target makes in Update are already applied.
	/// </summary>
	private void LateUpdate(){
		if (!target){ return; }
		if (local){
			if (copyPosition){
				transform.localPosition = Vector3.Scale (target.localPosition, influence) + offset;
			}
			return;
		}
		if (copyPosition){
			transform.position = Vector3.Scale (target.position, influence) + offset;
		}
	}
}
