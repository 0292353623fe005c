/*
 * Shows or hides a View by the target's distance, with hysteresis: the view is shown once the
 * target comes closer than inRange and hidden only after it moves beyond outRange, and isIn
 * records which of the two tests applies.
 */
using UnityEngine;

public class RangeDetector : MonoBehaviour
{
    public float inRange;
    public float outRange;
    public Transform target;
    public View view;
    public bool isIn = false;
    public string targetTag;

    void Update()
    {
        // With inRange 5 and outRange 7, a target at distance 6 keeps whatever state it had, so
        // the view does not flicker at a single border.
        if (isIn)
        {
            if (Vector3.Distance(target.position, transform.position) > outRange)
            {
                if (view) view.SetVisible(false);
                isIn = false;
            }
        }
        else
        {
            if (Vector3.Distance(target.position, transform.position) < inRange)
            {
                if (view) view.SetVisible(true);
                isIn = true;
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 0.1f);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, inRange);
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, outRange);
    }
}
