using UnityEngine;

/// <summary>
/// Simple helper class that builds on the functionality of Application.ExternalCall();
/// </summary>
public class AS3Communication : MonoBehaviour {
	
	/// <summary>
	/// Sends a command to Flash along with any optional parameters it might need
	/// </summary>
	/// <param name="command">
	/// Command your AS3 code is listening for.<see cref="System.String"/>
	/// </param>
	/// <param name="parameters">
	/// Optional parameters, as a single string - if you want to pass multiple values, you'll need to separate them, and then parse them on the AS3 side.<see cref="System.String"/>
	/// </param>
	public static void SendToFlash(string command, string parameters = ""){
		// Outside the web player the call is skipped, so commands sent from editor or standalone
		// builds are silently dropped.
		if (Application.isWebPlayer){
		    Application.ExternalCall("CallFlash", command, parameters);
		}
	}
	
}
