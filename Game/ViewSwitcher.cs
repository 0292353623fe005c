using System.Collections.Generic;

using UnityEngine;

using System.Reflection;

public class ViewSwitcher : Singleton<ViewSwitcher>
{
	// The Switcher owns a list of all non-independent views
	public	View				firstScreen;
	
	public	List<View>			views = new List<View>();


	private Stack<View>			viewHistory = new Stack<View>();

	private void Awake()
	{

	}

	//When the game starts up, setup the UI:
	//Show the views marked as visible at start, hide all the others

	private void Start()
	{
		// Find all views;

		foreach (View v in FindObjectsOfType(typeof(View)) as View[])
		{			
			if (!v.independent)
			{
				views.Add(v);
			}
							
			if (v.showAtStart)
			{
				ShowView(v);
			}
			else
			{
				v.HideNow();
				
				if (v.inactiveWhenHidden)
				{
					foreach (MonoBehaviour mb in v.gameObject.GetComponents<MonoBehaviour>())
					{
						// get a reference to the static "Instance" property
						PropertyInfo pi = mb.GetType().GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);

						// check if the component has property "Instance"
						if (pi != null)
						{
							// get a reference to the getter method
							MethodInfo mi = pi.GetGetMethod();

							// invoke the getter method
							mi.Invoke(null, null);
						}
					}

					v.gameObject.SetActive(false);
				}
			}
			
			if (v.showAtStart)
			{
				Debug.Log("[ViewSwitcher] Visible at start:\n\t" + v.name, v.gameObject);
			}
		}

		Watchtower.AddModule(WatchtowerFunction);
	}

	public static void ShowView(View view)
	{
		Instance.viewHistory.Push(view);

		//Don't turn anything off if we're adding a secondary panel, like a dialog.
		if (!view || !view.independent)
		{			
			// Hide all views not dependent on this view
			foreach (View v in Instance.views)
			{				
				if (v.IsSubview(view)) continue;
				
				v.SetVisible(false, false);
			}
		}
		
		if (view)
		{
			view.gameObject.SetActive(true);
			view.SetVisible(true, false);
		}
	}

	public static void ShowView(MonoBehaviour mb)
	{
		ShowView(mb.GetComponent<View>());
	}

	public static void ShowView<T>()
	{
		var type = typeof(T);
		var prop = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
		var mb = prop.GetGetMethod().Invoke(null, null) as MonoBehaviour;
		ShowView(mb);
	}

	internal static void HideViews()
	{
		ShowView((View)null);
	}

	internal static void PreviousView()
	{		
		if (Instance.viewHistory.Count < 2) return;

		Instance.viewHistory.Pop();
		ShowView(Instance.viewHistory.Pop());
	}

	public View GetLastView()
	{
		return viewHistory.Count > 0 ? viewHistory.Peek() : null;
	}

	void WatchtowerFunction()
	{
		Watchtower.Header("View Switcher");

		foreach (View v in viewHistory)
		{
			if (v) GUILayout.Label(v.name);
		}
	}
}
