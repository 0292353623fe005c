/*
 * Shows a one-button message view: Show sets the text and stores a callback, and clicking OK runs
 * that callback before returning to the previous view.
 */
using System;
using UnityEngine;

public class MessageBox : Singleton<MessageBox>
{
	public ExtendedButton okButton;
	public UILabel message;
	Action callback;
	
	public static void Show (string message, Action callback, string okText = "Ok")
	{
		Singleton<MessageBox>.Instance.message.text = message;
		// Overwrites any earlier pending callback; null is allowed and skipped on click.
		Singleton<MessageBox>.Instance.callback = callback;
		Singleton<MessageBox>.Instance.okButton.label.text = okText;
		ViewSwitcher.ShowView (Singleton<MessageBox>.Instance);
	}
	
	// Use this for initialization
	void Start ()
	{
		okButton.ClickEvent += () => {
			if (callback != null)
				callback ();
			ViewSwitcher.PreviousView ();	
		};						
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
