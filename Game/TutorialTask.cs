/*
 * Base step of the tutorial: Enter plays its enter tweens, Done fires DoneEvent once and plays its
 * exit tweens, and Fallback reverses its TweenPosition and fires FallbackEvent. The finished flag
 * stops a repeated skip click or Done call from advancing twice until Enter or Reset clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialTask : MonoBehaviour 
{
    public delegate void VoidDelegate();

    public bool finished = false;

    public List<UITweener> enterTweens;
    public List<UITweener> exitTweens;

    public event VoidDelegate DoneEvent;
    public event VoidDelegate FallbackEvent;


    public UIButton skip;

    public virtual void Start()
    {
        // Tweens start disabled and rewound so nothing animates before Enter plays them.
        enterTweens.ForEach(x => { x.enabled = false; x.Reset(); });
        exitTweens.ForEach(x => { x.enabled = false; x.Reset(); });

        if (skip)
        {
            UIEventListener.Get(skip.gameObject).onClick += (GameObject go) => { Done(); };
        }
    }

    public virtual void Reset()
    {
        foreach (var tween in exitTweens)
        {
            tween.Reset();
        }
        foreach (var tween in enterTweens)
        {
            tween.Reset();
        }
        finished = false;
    }
    public virtual void Enter()
    {
        finished = false;
        if (skip) skip.collider.enabled = true;
        foreach (var tween in enterTweens)
        {
            tween.Play(true);
        }
    }
    public virtual void Done()
    {
        if(finished) return;
        // DoneEvent runs before the exit tweens, so a listening Tutorial enters the next task
        // first.
        if (DoneEvent != null)
        {
            DoneEvent();
        }
        if (skip) skip.collider.enabled = false;
        foreach (var tween in exitTweens)
        {
            tween.Play(true);
        }
        finished = true;
    }

    public virtual void Fallback()
    {
        GetComponent<TweenPosition>().Play(false);

        if (FallbackEvent != null)
        {
            FallbackEvent();
        }
    }
    public virtual void Tick()
    {
            
    }
}
