/*
 * View that drives a list of UITweeners, playing them forward on enter and backward on exit, or
 * resetting and disabling them for an instant exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiTweenView : View 
{
    public bool forceDuration = true;
	public List<UITweener> tweens;

    public void Start()
    {
        if (forceDuration)
        {
            // With forceDuration, each tween takes the View's duration, so all of them finish
            // together.
            tweens.ForEach(x => x.duration = this.duration);
        }
    }
	public override void OnEnter(bool instant = false)
	{
		base.OnEnter(instant);
		tweens.ForEach(x => x.Play(true));
	}

	public override void OnExit(bool instant = false)
	{
		base.OnExit(instant);
        if (instant)
        {
            HideNow();
        }
        else
        {
            tweens.ForEach(x => x.Play(false));
        }
	}

    public override void HideNow()
    {
        tweens.ForEach(x => x.Reset());
        tweens.ForEach(x => x.enabled = false);
    }
}
