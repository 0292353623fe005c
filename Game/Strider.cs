/*
 * Turns three virtual axes into character motion each frame: the yaw axis rotates the transform,
 * and the forward and side axes, scaled by Params and the run flag, drive a CharacterController
 * found in children. The speeds are kept in State, where the input component writes run and jump
 * and the animation component reads the speeds.
 */
using System;
using UnityEngine;

public class Strider : MonoBehaviour
{
    private CharacterController controller;

    public State state;

    public VirtualAxis forwardAxis = new VirtualAxis();
    public VirtualAxis sideAxis = new VirtualAxis();
    public VirtualAxis yawAxis = new VirtualAxis();

    public Params conf = new Params();

    void Awake()
    {
        controller = GetComponentInChildren<CharacterController>();
        if (!controller)
        {
            Debug.LogError("Strider: controller not found. Disabling", gameObject);
            enabled = false;
        }
    }

    void Update()
    {
        // Compute movement
        state.yawSpeed = yawAxis.Value * conf.yawMulti * Time.deltaTime;
        // yawSpeed already includes Time.deltaTime, so it is the turn for this frame in degrees;
        // with the default yawMulti of 0 the character never turns.
        if (conf.rotate) transform.Rotate(0, state.yawSpeed, 0);
        // The axis sign picks the forward or back multiplier; axis 0.5 with forwardMulti 1 while
        // running with runMulti 2 gives forwardSpeed 1 unit per second.
        state.forwardSpeed = forwardAxis.Value * (forwardAxis.Value > 0 ? conf.forwardMulti : conf.backMutli);
        state.sideSpeed = sideAxis.Value * conf.sideMulti;
        if (state.run)
        {
            state.forwardSpeed *= conf.runMulti;
            state.sideSpeed *= conf.runMulti;
        }

        // The constant -10 on y is turned into world space along with the speeds and pushes the
        // controller downward 10 units per second whenever translation is on.
        if (conf.translate)
            // Move
            controller.Move(transform.TransformDirection(new Vector3(state.sideSpeed, -10, state.forwardSpeed)) * Time.deltaTime);
    }

    [Serializable]
    public class Params
    {
        public float yawMulti = 0;
        public float forwardMulti = 1;
        public float backMutli = 1;
        public float sideMulti = 1;
        public float runMulti = 2;
        public bool rotate = true;
        public bool translate = true;
    }

    /// <summary>
    /// Strider state for animating etc.
    /// </summary>
    [Serializable]
    public class State
    {
        public float forwardSpeed = 0;
        public float sideSpeed = 0;
        public float yawSpeed = 0;
        public bool run = false;
        public bool jump = false;
    }
}
