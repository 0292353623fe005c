/*
 * Logs a message for the chosen button type when pressed, and on click for gas.
 */
using UnityEngine;

public class Android_btn : MonoBehaviour {
	
	public float btn_type=0;
	
	void OnPress(){
		
		if(btn_type==0)Debug.Log("Gas");
		if(btn_type==1)Debug.Log("breaks");
		if(btn_type==3)Debug.Log("Steering Left");
	}
	void OnClick(){
		if(btn_type==0)Debug.Log("Gas_done");
	}
	
}
