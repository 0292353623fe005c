/*
 * Drags this object with the mouse at a depth kept in screenPoint.z. OnMouseDown stores that depth
 * and the offset from the cursor's world point, hides the cursor and makes the collider a trigger.
 * Each OnMouseDrag first resets the depth from a raycast against layerMask, then moves the object
 * to the cursor's world point plus the offset. OnMouseUp restores the cursor and the collider.
 */
using UnityEngine;

public class DragAndDrop : MonoBehaviour
{
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public LayerMask layerMask = new LayerMask();
	
	void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The offset keeps the grabbed point under the cursor, so the object does not jump to its
		// pivot.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	 
		Screen.showCursor = false;
		
		gameObject.collider.isTrigger = true;
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		CheckDepth (curScreenPoint);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
	}
	
	
	
	void CheckDepth(Vector3 curScreenPoint)
	{
		Ray ray = Camera.main.ScreenPointToRay(curScreenPoint);
		RaycastHit collisionInfo = new RaycastHit();
			
		if (!Physics.Raycast(ray, out collisionInfo , 10000, layerMask.value)) return;
		
		Vector3 hitScreenPoint = Camera.main.WorldToScreenPoint(collisionInfo.point);
		// Sets the drag depth one unit nearer the camera than the surface under the cursor. A
		// missed raycast keeps the depth it had.
		screenPoint.z = hitScreenPoint.z - 1;

	}
	
	void OnMouseUp()
	{
		Screen.showCursor = true;
		
		gameObject.collider.isTrigger = false;
	}
}
