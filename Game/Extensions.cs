using UnityEngine;

public static class Extensions
{
	/// <summary>
	/// Destroys every child of the transform at the end of the frame.
	/// </summary>
	public static void DestroyChildren(this Transform transform)
	{
		foreach (Transform child in transform)
		{
			Object.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Moves the animator's float parameter toward target by at most maxDelta.
	/// </summary>
	public static void MoveFloatTowards(this Animator animator, string name, float target, float maxDelta)
	{
		animator.SetFloat(name, Mathf.MoveTowards(animator.GetFloat(name), target, maxDelta));
	}
}
