/*
 * View that moves and rotates its object between a from pose and a to pose on enter and exit,
 * tweening over duration, or snapping when the change is instant or duration is not positive.
 */
using System;
using UnityEngine;

[Obsolete("Use MultiTweenView + TweenPosition + TweenRotation + TweenPreview. They are crisp and featureful")]
public class PosRotTweenView : View 
{
    public Vector3 fromPosition;
    public Vector3 toPosition;

    public Quaternion fromRotation;
    public Quaternion toRotation;

    public float duration;

    public bool previewEnabled;
    public float previewValue;

    public override void OnEnter(bool instant = false)
    {
        base.OnEnter(instant);
        Switch(true, instant);
    }

    public override void OnExit(bool instant = false)
    {
        base.OnExit(instant);
        Switch(false, instant);
    }

    public void Switch(bool visible, bool instant = false)
    {
        
        if (duration > 0 && !instant)
        {
                    // Entering tweens from the from pose to the to pose and exiting swaps the two
                    // ends; setting from explicitly makes each tween start at the opposite pose.
                    var posTween = TweenPosition.Begin(gameObject, duration, visible ? toPosition : fromPosition);
                    posTween.from = visible ? fromPosition : toPosition;

                    var rotTween = TweenRotation.Begin(gameObject, duration, visible ? toRotation : fromRotation);
                    // TweenRotation takes its from value as Euler angles, hence the conversion
                    // from the stored Quaternion.
                    rotTween.from = visible ? fromRotation.eulerAngles : toRotation.eulerAngles;
        }
        else
        {
            // A duration of 0 or less takes this path even when the change is not instant.
            transform.localPosition = visible ? toPosition : fromPosition;
            transform.localRotation = visible ? toRotation : fromRotation;
        }
    }

}
