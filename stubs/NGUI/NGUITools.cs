// Stand-in for NGUI's NGUITools: the two helpers the project calls.
using UnityEngine;

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}

	// A box collider around the object's widget (its relative size; the transform's scale applies as usual).
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		var box = go.GetComponent<BoxCollider>();
		if (!box) box = go.AddComponent<BoxCollider>();
		var widget = go.GetComponent<UIWidget>();
		Vector2 size = widget ? widget.relativeSize : Vector2.zero;
		box.center = Vector3.zero;
		box.size = new Vector3(size.x, size.y, 0f);
		return box;
	}
}
