/*
 * Update turns the angle and distance axes into a clamped pitch and zoom. LateUpdate then places
 * the camera behind the target at that pitch and the target's yaw, moving it closer when a
 * collider on collidingLayers is in the way.
 */
using UnityEngine;

public class TPPCamera : MonoBehaviour
{

	public Transform target;
	public float distance;

	public float minAngle;
	public float angle;

	public float height;


	public float damping;

	public float mouseSensivity;

	public VirtualAxis angleAxis;

	public VirtualAxis distanceAxis;

	public LayerMask collidingLayers;

	public float minDistance = 0.1f;
	public float maxDistance = 5;

	public float maxAngle = 30;

	void Update()
	{
		angle = Mathf.Clamp(angle
            - angleAxis.Value * mouseSensivity
			,
			minAngle,
			maxAngle);


		distance -= distanceAxis.Value;
		distance = Mathf.Clamp(distance, minDistance, maxDistance);
	}

	void LateUpdate()
	{
		var wantedRotation = new Vector3(angle, target.rotation.eulerAngles.y, 0);

		// Slerping by 5 * deltaTime closes about 8% of the remaining turn per frame at 60 fps, so
		// the camera trails the target's yaw.
		var currentRotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(wantedRotation), 5 * Time.deltaTime);

		// Set the position of the camera distance meters behind the target
		float currentDistance = distance;
		RaycastHit wallHit = new RaycastHit();

		// The ray starts at the pivot above the target and runs along the camera's current back
		// direction; a hit at 3 with distance 5 gives currentDistance 2.9.
		if (Physics.Raycast(target.position + Vector3.up * height, transform.forward * -1, out wallHit, distance, collidingLayers))
		{
			currentDistance = wallHit.distance - 0.1f;
		}

		var wantedPosition = target.position + Vector3.up * height + currentRotation * Vector3.forward * -currentDistance;
		transform.position = wantedPosition;
		transform.rotation = currentRotation;
	}
}
