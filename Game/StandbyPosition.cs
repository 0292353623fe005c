/*
 * Stores a game and a standby position for this transform and moves between them; Awake starts at
 * the game position. StandbyOthers puts this object at its game position and every other instance
 * found in the scene at its standby position.
 */
using UnityEngine;

public class StandbyPosition : MonoBehaviour
{
	public Vector3 gamePosition;
	public Vector3 standbyPosition;

	/// <summary>
	/// Chooses local or world space for both capturing and moving, so stored positions mean
	/// something only in the mode they were captured in.
	/// </summary>
	public bool local;

	// Use this for initialization
	void Awake ()
	{
		GotoGamePosition();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void CatchGamePosition()
	{
		if(local){
			gamePosition = transform.localPosition;
		}else{
			gamePosition = transform.position;
		}
	}
	
	public void CatchStandbyPosition()
	{
		if(local){
			standbyPosition = transform.localPosition;
		}else{
			standbyPosition = transform.position;
		}
	}

	
	public void GotoStandbyPosition()
	{
		if(local){
			transform.localPosition = standbyPosition;
		}else{
			transform.position = standbyPosition;
		}
	}
	
	public void GotoGamePosition()
	{
		if(local){
			transform.localPosition = gamePosition;
		}else{
			transform.position = gamePosition;
		}
	}

	public void StandbyOthers()
	{
		foreach( StandbyPosition sb in FindObjectsOfType(typeof(StandbyPosition))){
			if(sb != this){
				sb.GotoStandbyPosition();
			}else{
				sb.GotoGamePosition();
			}
		}
	}
}
