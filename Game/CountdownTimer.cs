/// <summary>
/// Counts ticks down from repeatCount to zero, where a non-endless timer completes; both Reset
/// overloads restore currentCount to repeatCount and notify listeners.
/// </summary>
public class CountdownTimer : Timer
{
	public CountdownTimer(float delay, int repeatCount = 0)
		: base(delay, repeatCount)
	{
		currentCount = repeatCount;
	}

	protected override void TickCurrentCount()
	{
		currentCount--;
	}

	protected override bool isCompleted(int count)
	{
		return (count <= 0);
	}

	public override void Reset()
	{
		timeMiliSum = 0;

		currentCount = repeatCount;

		NotifyTick();
	}

	public override void Reset(float delay, int repeatCount = 0)
	{
		Init(delay, repeatCount);

		currentCount = repeatCount;
		NotifyTick();
	}
}
