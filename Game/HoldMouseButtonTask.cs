/*
 * Tutorial task that finishes once any listed mouse button has been held without a break for
 * longer than timeRequired seconds.
 */
using System.Linq;
using UnityEngine;

public class HoldMouseButtonTask : TutorialTask
    {
        public int[] keyNumber;
        private float charge;
        public float timeRequired;

        public override void Tick()
        {
            
            if (keyNumber.Any(x=> Input.GetMouseButton(x)))
            {
                charge += Time.deltaTime;
            }
            else
            {
                charge = 0;
            }
            // The comparison is strict, so holding for exactly timeRequired is not enough.
            if (charge > timeRequired)
            {
                Done();
            }
        }
    }
