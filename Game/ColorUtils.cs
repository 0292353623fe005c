/*
 * Colour helpers: named colours, construction from 0–255 values and brightness shifts.
 */
using UnityEngine;

/// <summary>
/// Utilities & helper methods that apply to colors.
/// </summary>
public static class ColorUtils {
	public static readonly Color steelBlue = MakeColor255(70, 130, 180, 255);
	public static readonly Color lightSteelBlue = MakeColor255(176, 196, 222, 255);
	
	/// <summary>
	/// Adds value to r, g and b without clamping, and alpha resets to 1; Darken subtracts in the
	/// same way.
	/// </summary>
	public static Color Lighten(this Color c, float value = 0.2f){
		return new Color(c.r + value, c.g + value, c.b + value);
	}
	
	public static Color Darken(this Color c, float value = 0.2f){
		return new Color(c.r - value, c.g - value, c.b - value);
	}
	
	/// <summary>
	/// Divides each channel by 255, e.g. 70 becomes about 0.275.
	/// </summary>
	public static Color MakeColor255 (int r, int g, int b, int a = 255) {
		return new Color (r / 255f,g / 255f,b / 255f,a / 255f);
	}
}
