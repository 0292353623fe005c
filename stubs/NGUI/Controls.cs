// Stand-in for NGUI's controls: UISlider, UIScrollBar, UIInput, UIButton, UIButtonColor and UIEventListener.
// NGUI delivers OnClick, OnPress(bool) and OnSelect(bool) to the object by SendMessage.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public Transform foreground;
	public int numberOfSteps;
	public OnValueChange onValueChange;
	[SerializeField] float rawValue = 1f;

	// 0..1, snapped to the steps when there are more than one; a change is reported to onValueChange.
	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (v == rawValue) return;
			rawValue = v;
			if (onValueChange != null) onValueChange(v);
		}
	}
}

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}

// Takes the typed text (Input.inputString) while selected; Enter ends the input.
public class UIInput : MonoBehaviour
{
	public string text = "";
	[SerializeField] bool selected;

	void OnSelect(bool isSelected) { selected = isSelected; }

	void Update()
	{
		if (!selected) return;
		foreach (char c in Input.inputString)
		{
			if (c == '\n' || c == '\r') { selected = false; return; }
			text += c;
		}
	}
}

public class UIButtonColor : MonoBehaviour
{
}

public class UIButton : UIButtonColor
{
}

// Hands the object's OnClick message to delegates.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		var listener = go.GetComponent<UIEventListener>();
		return listener ? listener : go.AddComponent<UIEventListener>();
	}
}
