/*
 * Handles a click by going back a view, hiding views, or showing or toggling a target view through
 * ViewSwitcher, as chosen by type.
 */
using UnityEngine;

public class ChangeViewButton : MonoBehaviour
{
	public enum Type
	{
		Change,
		Back,
		Hide
	}

	public Type type;
	public bool back;
	public View targetView;
	public bool hideIfVisible;

	public void Start()
	{
		if (type == Type.Change && targetView == null)
		{
			Debug.LogError("Target view is null. Set target view or change type to back or hide", gameObject);
		}
	}

	public void OnClick()
	{
		switch (type)
		{
			case Type.Back:
				ViewSwitcher.PreviousView();
				break;
			case Type.Hide:
				ViewSwitcher.HideViews();
				break;
			case Type.Change:
				// With hideIfVisible, a click on an already shown target hides it instead of
				// showing it again.
				if (targetView.isVisible && hideIfVisible)
				{
					targetView.SetVisible(false);
				}
				else
				{
					ViewSwitcher.ShowView(targetView);
				}
				break;
		}
	}
}
