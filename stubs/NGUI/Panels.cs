// Stand-in for NGUI's UIRoot, UIPanel (with UIDrawCall's clipping kinds) and UIDraggablePanel: the settings
// the project reads and writes. Nothing is drawn.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public bool automatic = true;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
}

public class UIDrawCall
{
	public enum Clipping { None, HardClip }
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping;
	public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour
{
	// The stand-in cannot be dragged, so the panel always stays at its reset position.
	public void ResetPosition() { }
}
