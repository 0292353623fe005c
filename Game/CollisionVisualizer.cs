/*
 * Draws a red sphere of radius 0.05 at each contact point recorded during the latest physics step.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollisionVisualizer : MonoBehaviour {

	private List<Collision> collisions = new List<Collision>();

	private void Start(){}
	
	private void FixedUpdate () {
		// Cleared before each step, since the collision callbacks follow FixedUpdate and refill
		// the list.
		collisions.Clear();
	}
	
	private void OnCollisionStay(Collision col){
		collisions.Add(col);
	}
	
	private void OnCollisionEnter(Collision col){
		collisions.Add(col);
	}
	
	private void OnDrawGizmos () {
		Gizmos.color = Color.red;
		foreach(Collision col in collisions){
			foreach(ContactPoint cp in col.contacts){
				Gizmos.DrawSphere(cp.point, 0.05f);
			}
		}
	}
	
}
