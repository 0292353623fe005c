/*
 * A component that Unity runs in edit mode as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode()] 
public class ParticleScaler : MonoBehaviour {


}
