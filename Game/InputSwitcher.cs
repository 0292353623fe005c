/*
 * Pressing Tab moves to the next behaviour in items, so only that one is enabled. The camera
 * behaviour then follows the active item's transform, written into its public field named "target"
 * through reflection.
 */
using UnityEngine;

public class InputSwitcher : MonoBehaviour
{
		public MonoBehaviour[] items;
		public int index = 0;
		public MonoBehaviour cam;

		// Use this for initialization
		void Start ()
		{
				foreach (MonoBehaviour item in items)
						item.enabled = false;
				items [index].enabled = true;
				SetCameras (items [index].transform);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Tab)) {
						items [index].enabled = false;
						// The modulo wraps the last item back to the first: with three items,
						// index 2 becomes 0.
						index = (index + 1) % items.Length;
						items [index].enabled = true;
						SetCameras (items [index].transform);
				}
		}

		void SetCameras (Transform target)
		{
				var field = cam.GetType ().GetField ("target");
				if (field != null)
						field.SetValue (cam, target);
		}
}
