/*
 * A singleton that advances every registered SmoothValue by the step time on each physics step.
 * Registering ignores null and values already in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SmoothManager : Singleton<SmoothManager>
{
    List<SmoothValue> values = new List<SmoothValue>();

    private void FixedUpdate()
    {
        // double safety
        foreach (var t in values.Where(t => t != null).ToList())
        {
            // The loop runs over a copy because an update can unregister its own value, which
            // changes the list.
            t.Update(Time.deltaTime);
        }

    }

    public void RegisterTimer(SmoothValue timerToAdd)
    {
        if (timerToAdd != null)
        {
            if ( ! values.Contains(timerToAdd))
            {
                values.Add(timerToAdd);
            }
        }
    }

    public void UnregisterTimer(SmoothValue timerToRemove)
    {
        if(timerToRemove != null)
        {
            values.Remove(timerToRemove);
        }
    }
}
