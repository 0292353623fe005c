/*
 * Holds a value between zero and max and raises ZeroReached or FullReached once on reaching that
 * end. Each Gain clears the zero flag and each Lose clears the full flag, so an event fires again
 * only after a move the other way.
 */
using System;
using UnityEngine;

[Serializable]
public class DualFloat{
	public float now;
	public float max;

	public event Action ZeroReached = () => { };
	public event Action FullReached = () => { };

	bool maxReachedFired;
	bool minReachedFired;
	
	public DualFloat(float max) {
		this.max = max;
		now = max;
	}

	public DualFloat(float max, float now) {
		this.max = max;
		this.now = now;
	}


	public bool Zero { get { return now <= 0; } }
	public bool Full { get { return now >= max; } }
	public float Percent { get { return now / max; } }

	/// <summary>
	/// Keeps the filled fraction, so 30 of 60 remaxed to 100 becomes 50.
	/// </summary>
	public void Remax(float newMax) {
		float percent = Percent;
		max = newMax;
		now = newMax * percent;
	}

	public float Gain(float value) {
		now = Mathf.MoveTowards(now, max, value);
		if (now >= max && !maxReachedFired) {
			FullReached();
			maxReachedFired = true;
		}
		minReachedFired = false;

		return now;
	}

	public float Lose(float value) {
		now = Mathf.MoveTowards(now, 0, value);
		if (now <= 0 && !minReachedFired) {
			ZeroReached();
			minReachedFired = true;
		}
		maxReachedFired = false;

		return now;
	}
}
