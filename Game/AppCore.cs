using UnityEngine;

/// <summary>
/// App core for Unity project. This will be the ONLY item in scene, attached to AppCore game object. Its role is mainly singleton and container for other high-level objects. 
/// </summary>
public class AppCore : Singleton<AppCore> {
	
	void Awake () {
		// Any copy other than Instance destroys itself, keeping a single AppCore across scene
		// loads.
		if (Instance != this) {
			DestroyImmediate(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}
}
