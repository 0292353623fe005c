/*
 * Maps a 0-1 UISlider to the min-max range and mirrors the value in a label.
 */
using UnityEngine;

public class SmartSlider : MonoBehaviour
{
    public UISlider slider;
    public UILabel valueLabel;
    public float min;
    public float max;

    public float Value
    {
        // Example: with min 10 and max 20, a slider value of 0.3 gives 13.
        get { return Mathf.Lerp(min, max, slider.sliderValue); }
        set { slider.sliderValue = Mathf.InverseLerp(min, max, value); }
    }

    public void Start()
    {
        slider.onValueChange += (x => valueLabel.text = Value.ToString());
    }
}
