/*
 * Shows a live table of the clips on this object's Animation, with editable speed, normalized
 * time, weight and enabled. Start caches the clip names and registers WatchtowerModule with
 * Watchtower, and that method draws the table with GUILayout.
 */
using UnityEngine;

/// <summary>
/// Animation debugger, visualizes active animations in a very simple table for quick debugging.
/// It relies on Watchtower Debugger.
/// </summary>
public class AnimationDebugger : MonoBehaviour {
	private string[] animationNames;
	public bool operational = true;

	private void Start(){
		// Names are cached once, so clips added afterwards never appear in the table.
		animationNames = new string[animation.GetClipCount()];
		int i = 0;
		foreach(AnimationState clip in animation){
			animationNames[i++] = clip.name;
		}
		Watchtower.AddModule(WatchtowerModule);
	}
	
	private void Update(){
		if (Input.GetKeyDown(KeyCode.F12)){
			operational = !operational;	
		}
	}
	
	private void WatchtowerModule(){
		Watchtower.Header("Animation Debugger: " + name);
		// This button and F12 flip the same flag; when it is off, only the header and this button
		// are drawn.
		if (GUILayout.Button(operational ? "Hide" : "Show")){
			operational = !operational;	
		}
		if (!operational){ return; }
		GUILayout.BeginHorizontal();
		GUILayout.Label ("name", GUILayout.Width(100));
		GUILayout.Label ("speed", GUILayout.Width(100));
		GUILayout.Label ("normalized time", GUILayout.Width(100));
		GUILayout.Label ("weight", GUILayout.Width(100));
		GUILayout.Label ("enabled", GUILayout.Width(50));
		GUILayout.EndHorizontal();
		foreach(string clipName in animationNames){
			AnimationState clip = animation[clipName];
			GUILayout.BeginHorizontal();
			GUILayout.Label(clip.name, GUILayout.Width(100));
			clip.speed = LabelOrSlider(clip.speed);
			clip.normalizedTime = LabelOrSlider(clip.normalizedTime);
			clip.weight = LabelOrSlider(clip.weight);
			clip.enabled = GUILayout.Toggle (clip.enabled, string.Empty, GUILayout.Width(50));
			GUILayout.EndHorizontal();
		}
	}
	
	/// <summary>
	/// Values in 0..1 get a slider; any other value shows as a button that returns 0 when clicked,
	/// e.g. speed 2.5 becomes 0 and gets a slider on the next frame.
	/// </summary>
	private float LabelOrSlider(float v){
		if (v >= 0 && v <= 1){
			return GUILayout.HorizontalSlider(v, 0, 1, GUILayout.Width (100));
		}
		if (GUILayout.Button(v.ToString(), GUILayout.Width(100))){
			return 0;
		}
		return v;
	}
	
}
