/*
 * Each frame copies Unity's Vertical, Horizontal and Mouse X axes into the Strider's forward, side
 * and yaw axes, and sets run while left shift and jump while space is held.
 */
using UnityEngine;

public class StriderInput : MonoBehaviour
{
    private Strider strider;

    void Awake()
    {
        strider = GetComponent<Strider>();
        if (!strider)
        {
            Debug.LogError("StriderMecanim: Strider not found. Disabling", gameObject);
            enabled = false;
        }
    }

    void Update()
    {
        strider.forwardAxis.Press(Input.GetAxis("Vertical"));
        strider.sideAxis.Press(Input.GetAxis("Horizontal"));
        strider.yawAxis.Press(Input.GetAxis("Mouse X"));
        strider.state.run = Input.GetKey(KeyCode.LeftShift);
        strider.state.jump = Input.GetKey(KeyCode.Space);
    }
}
