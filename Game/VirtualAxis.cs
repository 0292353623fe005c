/*
 * Provides an input axis that reads the Unity axis named by realAxis, or, when that name is null
 * or empty, a value stored by Press or the setter.
 */
using System;
using UnityEngine;

[Serializable]
public class VirtualAxis {

	float value;

	public void Press(float val)
	{
		// can't press a defined axis
		if (string.IsNullOrEmpty(realAxis))
		{
			// Press clamps to [-1, 1], so 2.5 is stored as 1, but the Value setter stores its
			// argument unclamped.
			value = Mathf.Clamp(val, -1f, 1f);
		}
	}

	public float Value
	{
		get
		{
			if (string.IsNullOrEmpty(realAxis))
			{
				return value;
			}
			else
			{
				return Input.GetAxis(realAxis);
			}
		}

		set
		{

			this.value = value;
		}
	}

	public string realAxis;
	float lastUpdated;
	public float speedToZero = 10f;
}
