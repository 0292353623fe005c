/*
 * Turns an NGUI press into C# events, raising ClickIntEvent with this button's num and then
 * ClickEvent, and fetches the sibling UIButton lazily.
 */
using UnityEngine;
using System;

public class ExtendedButton : MonoBehaviour
{
    public int num;
    public event Action<int> ClickIntEvent;
    public UILabel label;
	private UIButton coreButton;

	public event Action ClickEvent;
	
	public void Start () 
    {
        if(!label)
        {
            label = GetComponentInChildren<UILabel>();
        }
	}
	
	public UIButton CoreButton
	{
		get
		{
			if(!coreButton)
			{
				coreButton = GetComponent<UIButton>();
			}
			return coreButton;
		}
	}

    void OnPress(bool isPressed)
    {
        // Both events fire on press-down only; the release call, with isPressed false, is ignored.
        if(isPressed && ClickIntEvent != null)
			ClickIntEvent(num);

		if(isPressed && ClickEvent != null)
			ClickEvent();
    }

    void Update()
    {
        
    }
}
