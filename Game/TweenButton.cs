/*
 * Each click plays all listed tweens in the current direction, then flips it, so clicks alternate.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweenButton : MonoBehaviour 
{
    public List<UITweener> tweens;
    public bool forward;

    void Start()
    {
        tweens.ForEach(x => { x.enabled = false; });
    }

    void OnClick()
    {
        tweens.ForEach(x => { x.Play(forward); });
        forward = !forward;

    }
}
