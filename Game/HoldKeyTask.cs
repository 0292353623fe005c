/*
 * Tutorial task that finishes once any listed key has been held for longer than timeRequired
 * seconds.
 */
using System.Linq;
using UnityEngine;

public class HoldKeyTask : TutorialTask
    {
        public KeyCode[] key;
        private float charge;
        public float timeRequired;

        public override void Enter()
        {
            base.Enter();
            charge = 0;
        }

        public override void Tick()
        {
            base.Tick();
            if (key.Any(Input.GetKey))
            {
                charge += Time.deltaTime;
            }
            else
            {
                // Releasing every key drops the accumulated time to zero, so the hold must be
                // unbroken.
                charge = 0;
            }
            if (charge > timeRequired)
            {
                Done();
            }
        }
    }
