/*
 * Locks the cursor from the listed mouse buttons and keys: while one is held in hold mode, or
 * toggled on each new press otherwise.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

/// <summary>
///
/// lock cursor
/// </summary>
public class CursorLocker : MonoBehaviour {
	public List<int> mouseButtons;
	public List<KeyCode> keyCodes;
	public bool hold;
	
	void Update () {
		// Hold mode rewrites the lock every frame, so releasing every listed input unlocks it.
		if (hold) {
			Screen.lockCursor = mouseButtons.Any(x => Input.GetMouseButton(x)) ||
								keyCodes.Any(x => Input.GetKey(x));
		} else {
			if (mouseButtons.Any(x => Input.GetMouseButtonDown(x)) ||
			    keyCodes.Any(x => Input.GetKeyDown(x))) {
				Screen.lockCursor = !Screen.lockCursor;
			}
		}
	}
}
