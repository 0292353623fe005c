using UnityEngine;

public class LookAt : MonoBehaviour {
	public Transform target;
	public Vector3 targetLastPosition;
	public Vector3 myLastPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (target) {
			// Re-aims only when this object or the target has moved since the last aim, which
			// skips repeated LookAt calls.
			if (targetLastPosition != target.position || myLastPosition != transform.position) {
				targetLastPosition = target.position;
				myLastPosition = transform.position;
				transform.LookAt(target);
			}
		}
	}
}
