// Stand-in for NGUI's tweeners: UITweener moves its factor over `duration` seconds in Update (forward 0 to 1,
// backward 1 to 0; the frame's seconds, not scaled by timeScale), samples it, and disables itself at the end.
// TweenPosition and TweenRotation.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	[SerializeField] float factor;
	[SerializeField] bool forward = true;

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	// Back to the start of the current direction.
	public void Reset()
	{
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	void Update()
	{
		float step = duration > 0 ? Time.unscaledDeltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (factor == (forward ? 1f : 0f)) enabled = false;
	}

	protected abstract void Sample(float f);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		var tween = go.GetComponent<T>();
		if (!tween) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.forward = true;
		tween.factor = 0f;
		tween.enabled = true;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), f); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		var tween = Begin<TweenRotation>(go, duration);
		tween.from = go.transform.localEulerAngles;
		tween.to = rot.eulerAngles;
		return tween;
	}
}
