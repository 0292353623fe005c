/*
 * When selected in the editor, marks the TweenPosition start, end and designer position with
 * spheres.
 */
using UnityEngine;

public class TweenPreview : MonoBehaviour {


    public bool operational = false;
    public float value;
    
    public Vector3 designerPosition;
    public Vector3 designerRotation;

	public void OnDrawGizmosSelected() 
    {
        var p = GetComponent<TweenPosition>();
        
        if(p == null) return;

        Gizmos.color = Color.red;
        // Points are parent-local, so TransformPoint moves them to world space; red is from, green
        // is to, blue is the designer position.
        Gizmos.DrawSphere(transform.parent.TransformPoint(p.from), 0.1f);
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(transform.parent.TransformPoint(p.to), 0.1f);
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.parent.TransformPoint(designerPosition), 0.1f);
	}
}
