/*
 * Tracks a float range that widens to take in sampled values, rescales values within it onto 0 to
 * 1, and clamps to it. The parameterless constructor starts inverted, with min far above max, so
 * the first IncreaseRange call sets both ends.
 */
using UnityEngine;
using System;

[Serializable]
public class MinMax
{
    public float min;
    public float max;

    public MinMax(float Min, float Max) {
        max = Max;
        min = Min;
    }

    public MinMax() {
        max = -1000000000; //film goers take note, this should
        min = 1000000000; // be a nonissue
    }

    public void IncreaseRange(float valueInside) {
        if (float.IsNaN(valueInside)) return;
        if (valueInside < min)
            min = valueInside;
        if (valueInside > max)
            max = valueInside;
    }

    public float ScaleTo01(float x) {
        // Equal ends, for example after one IncreaseRange(3), return 0.5 instead of dividing by
        // zero.
        if(min == max) // otherwise we'd get a crash
            return 0.5f;

        if (min >= max || float.IsNaN(min) || float.IsNaN(max))
            throw (new UnityException());
        return (x - min) / (max - min);
    }
    public float Clamp(float value) {
        return Mathf.Clamp(value, min, max);
    }
}
