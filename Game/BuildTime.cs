using UnityEngine;

/// <summary>
/// Hands the time this build was made to the Watchtower on the same object.
/// </summary>
public class BuildTime : MonoBehaviour
{
	void Start()
	{
		var built = System.IO.File.GetLastWriteTime(typeof(BuildTime).Assembly.Location);
		GetComponent<Watchtower>().SetBuildTimeString(built.ToString("yyyy-MM-dd HH:mm"));
	}
}
