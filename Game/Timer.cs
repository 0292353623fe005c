/*
 * Counts ticks of a fixed delay for TimerManager, which calls Update with each frame's seconds
 * while Running is true. The sum of milliseconds triggers one tick once it reaches delay, and
 * TickTimeEvent reports currentCount * delay. A finite timer stops and then raises CompleteEvent.
 * A new timer registers itself but does not run until Start.
 */
using System;
using UnityEngine;

/// <summary>
/// Timer provides mechanism to notify about a passage of time. 
/// - can be ticking for specific time
/// - can be endlessly
/// </summary>
public class Timer
{
	public delegate void TickTime(float currentTickTime);
	public event TickTime TickTimeEvent = (a) => { };
	public event System.Action CompleteEvent = () => { };

	/// <summary>
	/// Holds milliseconds, since Update multiplies deltaTime by 1000 before comparing with delay,
	/// so delay is in milliseconds too.
	/// </summary>
	protected float timeMiliSum;

	#region Properties
	/// <summary>
	/// The Endless mode is implicitly set on true if the repeat count = 0
	/// </summary>
	public bool IsEndless;

	protected int currentCount;
	protected int repeatCount;

	protected bool running;

	private float delay;

	public float Delay
	{
		get
		{
			return delay;
		}
	}

	public int CurrentCount
	{
		get
		{
			return currentCount;
		}
	}

	public int RepeatCount
	{
		get
		{
			return repeatCount;
		}
	}

	public bool Running
	{
		get
		{
			return running;
		}
	}

	public float CurrentTickTime
	{
		get
		{
			return currentCount * delay;
		}
	}
	#endregion

	#region Constructor
	public Timer(float delay, int repeatCount = 0)
	{
		// Reset is virtual, so a subclass override such as CountdownTimer's runs here before the
		// subclass constructor body.
		Reset(delay, repeatCount);

		Singleton<TimerManager>.Instance.RegisterTimer(this);
	}
	#endregion

	#region Public Methods
	public void Start()
	{
		running = true;
		NotifyTick();
	}

	public void Stop()
	{
		running = false;

		NotifyTick();
	}

	protected void Init(float delay, int repeatCount = 0)
	{
		if (repeatCount < 0)
		{
			Debug.LogWarning("Repeat count can be only positive value!");
			// A negative count is made positive, so -3 behaves like 3.
			repeatCount = -repeatCount;
		}

		this.delay = delay;
		this.repeatCount = repeatCount;
		IsEndless = (repeatCount == 0);
	}

	public virtual void Reset()
	{
		timeMiliSum = 0;
		currentCount = 0;

		NotifyTick();
	}

	public virtual void Reset(float delay, int repeatCount = 0)
	{
		Init(delay, repeatCount);
		Reset();
	}

	public void Update(float deltaTime)
	{
		timeMiliSum += SecondToMiliseconds(deltaTime);

		if (isReadyToTick(timeMiliSum))
		{
			Tick();

			// Keeps at most one delay of remainder, so one Update ticks at most once: delay 500
			// and a 1.2 s frame give sum 1200, one tick, remainder 500 and another tick next
			// frame.
			timeMiliSum = Mathf.Clamp(timeMiliSum - delay, 0, delay);
		}
	}
	#endregion

	#region Inner logic
	/// <summary>
	/// Convert time from seconds to miliseconds 
	/// </summary>
	/// <returns></returns>
	protected float SecondToMiliseconds(float seconds)
	{
		return seconds * 1000;
	}

	private bool isReadyToTick(float time)
	{
		return time >= delay;
	}

	private void Tick()
	{
		TickCurrentCount();

		NotifyTick();

		if (!IsEndless && isCompleted(currentCount))
			Complete();
	}

	protected virtual void TickCurrentCount()
	{
		currentCount++;
	}

	protected virtual bool isCompleted(int count)
	{
		// With repeatCount 3, counting up from 0 completes on the third tick.
		return (count >= repeatCount);
	}


	protected void NotifyTick()
	{
		TickTimeEvent(CurrentTickTime);
	}

	private void Complete()
	{
		Stop();

		CompleteEvent();
	}
	#endregion

	public void Disable()
	{
		Singleton<TimerManager>.Instance.UnregisterTimer(this);
	}

	public void Enable()
	{
		Singleton<TimerManager>.Instance.RegisterTimer(this);
	}
}
