using UnityEngine;
using System.Collections;

/// <summary>
/// Slowdown and Speedup to your heart's content.
/// </summary>
public class SpeedManager : Singleton<SpeedManager> {	
	
	/// <summary>
	/// Tweens the speed to the given time scale.
	/// </summary>
	public static void TweenSpeedTo(float newTimeScale, float duration = 0.5f)
	{
		Instance.tweenSpeedTo(newTimeScale, duration);
	}
	
	public static void SpeedUp(float percent01 = 0.1f)
	{
		// Multiplies the current speed: 1.0 becomes 1.1, then 1.21. After a full 1 SpeedDown sets
		// 0, SpeedUp keeps it at 0.
		TweenSpeedTo(Time.timeScale * (1 + Mathf.Clamp01(percent01)), 0.1f);
	}
	
	public static void SpeedDown(float percent01 = 0.1f)
	{
		TweenSpeedTo(Time.timeScale * (1-Mathf.Clamp01(percent01)), 0.1f);
	}
	
	void tweenSpeedTo(float newTimeScale, float duration = 0.5f)
	{
		// Exact equality skips the tween.
		if(Time.timeScale == newTimeScale)
			return;
		
		Debug.Log("Tweening game speed to " + newTimeScale + "\n");
		
		var hash = new Hashtable();
		// Starts from the current scale, so a new tween picks up wherever the speed is now.
		hash.Add("from", Time.timeScale);
		hash.Add("to", newTimeScale);
		hash.Add("time", duration);
		// iTween calls this method by name on this gameObject each step. Renaming SetTimeScale
		// breaks the tween.
		hash.Add("onupdate", "SetTimeScale");
		iTween.ValueTo(gameObject, hash);
	}
	
	// itween callback
	void SetTimeScale(float value)
	{
		Time.timeScale = value;
	}
}
