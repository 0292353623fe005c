// Stand-in for Unity's Rect, RectOffset, Bounds (axis-aligned box), Ray and LayerMask.

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		/// <summary>
		/// These four edges are read-only here, while Unity's Rect also lets xMin, yMin, xMax and
		/// yMax be set, which moves that edge.
		/// </summary>
		public float xMin => x;
		public float yMin => y;
		public float xMax => x + width;
		public float yMax => y + height;
		public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
		public override string ToString() => "(x:" + Vector3.F(x, "F2") + ", y:" + Vector3.F(y, "F2") + ", width:" + Vector3.F(width, "F2") + ", height:" + Vector3.F(height, "F2") + ")";
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Contains(Vector3 p) => Inside(p.x, min.x, max.x) && Inside(p.y, min.y, max.y) && Inside(p.z, min.z, max.z);
		static bool Inside(float v, float lo, float hi) => v >= lo && v <= hi;
	}

	public struct Ray
	{
		Vector3 dir;
		public Vector3 origin;
		public Vector3 direction { get => dir; set => dir = value.normalized; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}
}
