/*
 * Tutorial task that finishes when the summed absolute mouse motion, scaled by frame time, exceeds
 * distanceRequired.
 */
using System.Linq;
using UnityEngine;

public class MoveMouseTask : TutorialTask
    {
        private float charge;
        public float distanceRequired;

        public int[] requiredMouseButtons;

        public override void Enter()
        {
            base.Enter();
        }

        public override void Tick()
        {
            // An empty requiredMouseButtons counts motion at all times; otherwise motion counts
            // only while a listed button is held.
            if (requiredMouseButtons.Length == 0 || requiredMouseButtons.Any(Input.GetMouseButton))
            {
                // Example: a Mouse X value of 2 over a 0.5 second frame adds 1.
                charge += Mathf.Abs(Input.GetAxis("Mouse X")*Time.deltaTime);
                charge += Mathf.Abs(Input.GetAxis("Mouse Y")*Time.deltaTime);
                if (charge > distanceRequired)
                {
                    Done();
                }
            }
        }
    }
