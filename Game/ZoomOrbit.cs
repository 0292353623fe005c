/*
 * Orbits the transform horizontally around a target at a fixed height, driven by two virtual axes.
 * Start takes the angles, distance and height from the starting pose, and LateUpdate rebuilds
 * rotation and position each frame from them.
 */
using UnityEngine;

public class ZoomOrbit : MonoBehaviour {
	public Transform target;
	float distance;
	
	public float xSpeed = 12f;
	
	float x=0;
	float y=0;
	
	float cameraY = 0;
	
	public VirtualAxis orbitAxis = new VirtualAxis();
	public VirtualAxis zoomAxis = new VirtualAxis();
	
	// Use this for initialization
	void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		distance = Vector3.Distance( transform.position, target.position );
		
		cameraY = transform.position.y;
		
		if(rigidbody)
			rigidbody.freezeRotation = true;
	}
	 
	public void LateUpdate()
	{
		if(target)
		{
			// Turning speed grows with distance: an axis value of 1, xSpeed 12 and distance 10 add
			// 2.4 degrees per frame.
			x += orbitAxis.Value * xSpeed*distance*0.02f;
			
			Quaternion rotation = Quaternion.Euler(y,x,0);
			
			// Zoom moves 5 units per frame per unit of axis value and never goes below zero
			// distance.
			distance = Mathf.Max(distance - zoomAxis.Value * 5, 0);
			
			Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
			Vector3 position = rotation * negDistance + target.position;
			// Height is pinned to the starting y, so the pitch taken in Start only turns the view.
			position.y = cameraY;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	public static float ClampAngle (float angle, float min, float max)
	{
		if(angle < -360F)
			angle += 360F;

		if(angle > 360F)
			angle -= 360F;
		
		return Mathf.Clamp (angle, min, max);
	}
}
