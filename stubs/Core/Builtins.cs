// Stand-in declarations of Unity's built-in components that the Unity 4 shortcuts (rigidbody, collider, audio,
// animation, camera, guiText) return; their members live in the physics, audio, animation and IMGUI stand-ins.
namespace UnityEngine
{
	public partial class Collider : Component { public bool enabled = true; }
	public partial class BoxCollider : Collider { }
	public partial class Rigidbody : Component { }
	public partial class AudioSource : Behaviour { }
	public partial class Animation : Behaviour { }
	public partial class Camera : Behaviour { }
	public partial class GUIText : Behaviour { }
}
