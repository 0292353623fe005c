/*
 * Holds a steering AnimationCurve set in the inspector; nothing here evaluates it.
 */
using UnityEngine;

public class SteerCurve : MonoBehaviour {

	public AnimationCurve steer;

}
