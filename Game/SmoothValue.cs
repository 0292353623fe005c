/*
 * Moves a value linearly from min to max over duration seconds, driven by SmoothManager. Each
 * Reset restarts at min and registers with the manager. Each Update raises ValueChangeEvent with
 * the new value, and the value unregisters once its time passes duration.
 */
using UnityEngine;

public class SmoothValue
{
    public delegate void ValueChange(float value);
    /// <summary>
    /// The event starts with an empty handler, so it can be raised with no subscribers.
    /// </summary>
    public event ValueChange ValueChangeEvent = (a) => { };

    float min;
    float max;
    float duration;
    float timeElapsed;

    float currentValue;

    public float CurrentValue { get { return currentValue; } }

    public SmoothValue(float min, float max, float duration)
    {
        this.Reset(min, max, duration);
    }

    public void Reset(float min, float max, float duration) 
    {
        this.min = min;
        this.max = max;
        this.duration = duration;
        this.Reset();
    }

    public void Reset()
    {
        this.currentValue = min;
        this.timeElapsed = 0f;

        SmoothManager.Instance.RegisterTimer(this);
    }

    public void Update(float deltaTime)
    {
        if (deltaTime <= 0.0f)
        {
            return;
        }

        this.timeElapsed += deltaTime;

        // For example, with duration 2, an elapsed time of 1 gives the midpoint. The step can go
        // past 1 on the last update, but Mathf.Lerp clamps it, so the value stops at max.
        float lerpStep = this.timeElapsed / this.duration;
        this.currentValue = Mathf.Lerp(this.min, this.max, lerpStep);

        this.ValueChangeEvent(this.currentValue);

        if (this.timeElapsed > this.duration)
        {
            SmoothManager.Instance.UnregisterTimer(this);
        }
    }
}
