/*
 * Singleton component raising its Tick event once per Update frame.
 */
using System;
using UnityEngine;



public class Ticker : Singleton<Ticker>
{
    public event Action Tick = () => { };

    void Update()
    {
        if (Tick != null)
            Tick();
    }
}
