/*
 * Marks a field with min and max integers for a Unity property drawer to read.
 */
using UnityEngine;

public class IntRangeAttribute : PropertyAttribute {
	public int min;
	public int max;
	public IntRangeAttribute(int min, int max) {
		this.min = min;
		this.max = max;
	}
}
