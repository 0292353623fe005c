/*
 * Keeps registered timers without nulls or duplicates and each frame advances only the running
 * ones by Time.deltaTime; stopped timers stay registered until unregistered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class TimerManager : Singleton<TimerManager>
{
	private List<Timer> timers = new List<Timer>();

	void Update()
	{
		foreach (var timer in timers.Where(t => t != null && t.Running))
		{
			timer.Update(Time.deltaTime);
		}
	}

	public void RegisterTimer(Timer timerToAdd)
	{
		if (timerToAdd != null && !timers.Contains(timerToAdd))
		{
			timers.Add(timerToAdd);
		}
	}

	public void UnregisterTimer(Timer timerToRemove)
	{
		if (timerToRemove != null)
		{
			timers.Remove(timerToRemove);
		}
	}
}
