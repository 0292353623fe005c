/*
 * Linearly maps values between a source range and a target range in both directions. From reuses
 * the static To with the two ranges swapped.
 */
using UnityEngine;

/// <summary>
/// Helper to convert ranges.
/// </summary>
public class RangeTransform {
    public float fromMin;
    public float fromMax;
    public float toMin;
    public float toMax;

    public RangeTransform(float fromMin, float fromMax, float toMin = 0, float toMax = 1) {
        this.fromMin = fromMin;
        this.fromMax = fromMax;
        this.toMin = toMin;
        this.toMax = toMax;
    }

    public float To(float value) {
        return To(value, fromMin, fromMax, toMin, toMax);
    }

    public float From(float value) {
        return To(value, toMin, toMax, fromMin, fromMax);
    }


    public static float To(float value, float fromMin, float fromMax, float toMin, float toMax) {
        // Mathf.Lerp clamps its fraction to 0 to 1, so the result stays inside the target range.
        // For example, mapping 0..10 onto 0..1, the value 15 yields 1.
        return Mathf.Lerp(toMin, toMax, (value - fromMin) / (fromMax - fromMin));
    }
}
