/*
 * Drives Animator parameters from the sibling Strider's State each frame: "speed" and "side speed"
 * follow the forward and side speeds through MoveFloatTowards with a step of deltaTime times
 * swiftness, and "jump" mirrors the jump flag.
 */
using UnityEngine;

public class StriderMecanim : MonoBehaviour
{
    private Animator animator;
    private Strider strider;
    // Speed with which it takes for an animation to play
    public float swiftness;

    void Awake()
    {
        animator = GetComponentInChildren<Animator>();
        if (!animator)
        {
            Debug.LogError("StriderMecanim: Animator not found. Disabling", gameObject);
            enabled = false;
        }
        // This lookup runs even when the Animator is missing, so both problems get logged before
        // the component stays disabled.
        strider = GetComponent<Strider>();
        if (!strider)
        {
            Debug.LogError("StriderMecanim: Strider not found. Disabling", gameObject);
            enabled = false;
        }
    }

    void Update()
    {
        animator.MoveFloatTowards("speed", strider.state.forwardSpeed, Time.deltaTime * swiftness);
        animator.MoveFloatTowards("side speed", strider.state.sideSpeed, Time.deltaTime * swiftness);
        animator.SetBool("jump", strider.state.jump);
    }
}
