/*
 * On Start, switches the sibling UIPanel to hard clipping with the inspector-set clipRange.
 */
using UnityEngine;

public class EnableClipPanel : MonoBehaviour 
{
	public Vector4 clipRange;
	// Use this for initialization
	void Start()
	{
		UIPanel panel = GetComponent<UIPanel>();
		panel.clipping = UIDrawCall.Clipping.HardClip;
		panel.clipRange = clipRange;
	}
}
