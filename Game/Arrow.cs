/*
 * Keeps this object facing a target transform: it aims once when the target is set and again every
 * frame.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    Transform target;
    public Transform Target { 
        set 
        { 
            this.target = value;
            this.transform.LookAt(this.target);
        } 
    }

    void Update()
    {
        if(this.target == null)
        {
            return;
        }

        transform.LookAt(target);   
    }
}
