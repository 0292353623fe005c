/*
 * Maps a 0..1 value to a color by picking one entry of a fixed color table. GetTemperature01 does
 * the lookup, optionally after a steep curve. GetInverseTemperature01 reuses it on an inverted,
 * narrowed input, and GetBW01 returns a plain gray instead.
 */
using UnityEngine;

public static class ThermalColorSpace
{
    /// <summary>
    /// Entries are picked by index only, with no blending between neighbours, and higher heat
    /// selects lower indices.
    /// </summary>
    static Color[] colors = new Color[]{
        new Color32(155, 188, 255, 255),
        new Color32(155, 188, 255, 255),
        new Color32(155, 188, 255, 255),
        new Color32(155, 188, 255, 255),
        new Color32(156, 188, 255, 255),
        new Color32(156, 188, 255, 255),
        new Color32(156, 189, 255, 255),
        new Color32(156, 189, 255, 255),
        new Color32(156, 189, 255, 255),
        new Color32(157, 189, 255, 255),
        new Color32(157, 189, 255, 255),
        new Color32(157, 189, 255, 255),
        new Color32(157, 189, 255, 255),
        new Color32(157, 189, 255, 255),
        new Color32(158, 190, 255, 255),
        new Color32(158, 190, 255, 255),
        new Color32(158, 190, 255, 255),
        new Color32(158, 190, 255, 255),
        new Color32(159, 190, 255, 255),
        new Color32(159, 190, 255, 255),
        new Color32(159, 191, 255, 255),
        new Color32(159, 191, 255, 255),
        new Color32(160, 191, 255, 255),
        new Color32(160, 191, 255, 255),
        new Color32(160, 191, 255, 255),
        new Color32(161, 192, 255, 255),
        new Color32(161, 192, 255, 255),
        new Color32(161, 192, 255, 255),
        new Color32(162, 192, 255, 255),
        new Color32(162, 193, 255, 255),
        new Color32(163, 193, 255, 255),
        new Color32(163, 193, 255, 255),
        new Color32(163, 194, 255, 255),
        new Color32(164, 194, 255, 255),
        new Color32(164, 194, 255, 255),
        new Color32(165, 195, 255, 255),
        new Color32(166, 195, 255, 255),
        new Color32(166, 195, 255, 255),
        new Color32(167, 196, 255, 255),
        new Color32(168, 196, 255, 255),
        new Color32(168, 197, 255, 255),
        new Color32(169, 197, 255, 255),
        new Color32(170, 198, 255, 255),
        new Color32(171, 198, 255, 255),
        new Color32(172, 199, 255, 255),
        new Color32(173, 200, 255, 255),
        new Color32(174, 200, 255, 255),
        new Color32(175, 201, 255, 255),
        new Color32(176, 202, 255, 255),
        new Color32(177, 203, 255, 255),
        new Color32(179, 204, 255, 255),
        new Color32(180, 205, 255, 255),
        new Color32(182, 206, 255, 255),
        new Color32(184, 207, 255, 255),
        new Color32(186, 208, 255, 255),
        new Color32(188, 210, 255, 255),
        new Color32(191, 211, 255, 255),
        new Color32(193, 213, 255, 255),
        new Color32(196, 215, 255, 255),
        new Color32(200, 217, 255, 255),
        new Color32(204, 219, 255, 255),
        new Color32(208, 222, 255, 255),
        new Color32(214, 225, 255, 255),
        new Color32(220, 229, 255, 255),
        new Color32(227, 233, 255, 255),
        new Color32(235, 238, 255, 255),
        new Color32(245, 243, 255, 255),
        new Color32(255, 249, 253, 255),
        new Color32(255, 243, 239, 255),
        new Color32(255, 236, 224, 255),
        new Color32(255, 228, 206, 255),
        new Color32(255, 219, 186, 255),
        new Color32(255, 209, 163, 255),
        new Color32(255, 196, 137, 255),
        new Color32(255, 180, 107, 255),
        new Color32(255, 161, 72, 255),
        new Color32(255, 137, 18, 255),
        new Color32(255, 109, 0, 255),
        new Color32(255, 51, 0, 255)
    };

    public static Color GetTemperature01(float heatPercent, bool doNastyThings = true)
    {
        // Clamping first keeps the curve input in 0..1, where the curve maps 0 to 0 and 1 to 1.
        heatPercent = Mathf.Clamp01(heatPercent);
        if (doNastyThings)
        {
            heatPercent = increase01(heatPercent);
            heatPercent = Mathf.Clamp01(heatPercent);
        }
        var lastIndex = colors.Length - 1;
        // The table is read backwards: with its 79 entries lastIndex is 78, so heat 1 picks index
        // 0, heat 0 picks index 78, and an uncurved 0.5 picks 78 - 39 = 39.
        var index = lastIndex - Mathf.RoundToInt(heatPercent * lastIndex);
        return colors[index];
    }

    /// <summary>
    /// Computes ((f + 1)^20 - 1) / (2^20 - 1), which keeps 0 and 1 but crushes the middle: 0.5
    /// becomes about 0.0032, so with the curve on, heats up to about one half all pick the last
    /// index.
    /// </summary>
    static float increase01(float f)
    {
        float exponent = 20;
        f += 1;
        f = Mathf.Pow(f, exponent);
        f -= 1;
        f /= Mathf.Pow(2, exponent) - 1f;
        return f;
    }

    public static Color GetInverseTemperature01(float p)
    {
        // p = 0 gives 0.25 and p = 1 gives 0, so only the last quarter of the table is reachable;
        // p = 0.5 gives 0.125, index 78 - RoundToInt(9.75) = 68.
        return GetTemperature01(Mathf.Clamp01(0.25f - (p / 4f)), false);
    }

    public static Color GetBW01(float p)
    {
        // Alpha is 1 and p is not clamped.
        return new Color(p, p, p);
    }
}
