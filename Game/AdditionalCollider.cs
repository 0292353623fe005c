using UnityEngine;

public class AdditionalCollider : MonoBehaviour {

	/// <summary>
	/// Needs a parent transform; on a root object this throws on every stay.
	/// </summary>
	public void OnTriggerStay (Collider other) {
		// pass the event to the parent
		transform.parent.SendMessage("OnTriggerStay", other);
	}
	
}
