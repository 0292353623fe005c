/*
 * Moves this transform to the target's position, scaled per axis by influence plus offset, in
 * world or local space, and in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CopyPosition : MonoBehaviour {
	public Transform target;
	public bool local;
	public Vector3 offset;
	public Vector3 influence = Vector3.one;
	
	private void Start(){}
	
	private void LateUpdate(){
		if (!target){ return; }
		if (local){
			// E.g. target (2,5,3), influence (1,0,1) and offset (0,1,0) give (2,1,3).
			Vector3 localTargetPosition = Vector3.Scale (target.localPosition, influence) + offset;
			// The comparison shouldn't be necessary but somehow it is.
			if (localTargetPosition != transform.localPosition){
				transform.localPosition = localTargetPosition;
			}
		} else {
			Vector3 targetPosition = Vector3.Scale (target.position, influence) + offset;
			if (targetPosition != transform.position){
				transform.position = targetPosition;
			}
		}
	}
}
