/*
 * Resets the static state every test shares: the scene loader, all scene objects, time scale,
 * web-player flag, every key, mouse button and axis, and the stored PlayerPrefs. Parallel test
 * runs are turned off because all of this state is static.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Puts the stand-in player back to an empty scene between tests.</summary>
static class TestScene
{
	public static void Reset()
	{
		Player.SceneLoader = null;
		Application.LoadLevel(0);
		Player.Frame();
		// Destroys at once rather than at the end of the frame, so no object carries over into the
		// next test.
		foreach (var go in Object.FindObjectsOfType(typeof(GameObject))) Object.DestroyImmediate(go);
		Time.timeScale = 1;
		Application.isWebPlayer = false;
		Input.inputString = "";
		Input.touchCount = 0;
		Input.mousePosition = Vector3.zero;
		foreach (KeyCode k in System.Enum.GetValues(typeof(KeyCode))) Input.SetKey(k, false);
		// Clears mouse buttons 0 to 6.
		for (int i = 0; i < 7; i++) Input.SetMouseButton(i, false);
		foreach (var axis in new[] { "Vertical", "Horizontal", "Mouse X", "Mouse Y" }) Input.SetAxis(axis, 0);
		((IDictionary)typeof(PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		Player.Frame();
	}
}
