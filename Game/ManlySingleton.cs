using UnityEngine;

/// <summary>
/// Singleton MonoBehaviour that doesn't seek to spawn a new instance if one cannot
/// be found in the scene. Great for persistent managers that you manually place
/// in your boot scene.
/// </summary>
public class ManlySingleton<T> : Singleton<T> where T: MonoBehaviour {

	/// <summary>
	/// Hides the base Instance, so calls made through Singleton&lt;T&gt;.Instance keep the base
	/// behaviour.
	/// </summary>
	public static new T Instance
	{
		get
		{
			// if no instance was ever created, look for it in the scene
			if (instance == null)
			{
				// The search runs only while nothing is cached.
				instance = (T)FindObjectOfType(typeof(T));
	
				// Never creates one; it logs and returns null.
				if (instance == null)
				{
					Debug.LogError("An instance of " + typeof(T).Name + 
						" could not be found. Add it to the scene.");
				}
			}
			return instance;
		}
	}
}
