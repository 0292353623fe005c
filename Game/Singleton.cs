using UnityEngine;

/// <summary>
/// MonoBehaviour singleton. Instance finds the scene's T, or makes a GameObject with one when the scene has none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));

				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// True when an instance is known or in the scene; never makes one.
	/// </summary>
	public static bool Exists()
	{
		return instance != null || FindObjectOfType(typeof(T)) != null;
	}
}
