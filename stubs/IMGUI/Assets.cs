// Stand-in for Unity's GUIText (text and material; RunGUI shows its text in the screen lines), Material (colour),
// Texture/Texture2D (pixels kept as set), TextAsset, Resources.Load (files of the Resources folder beside the build
// output: .png as a Texture2D of the size in its header, anything else as a TextAsset) and Gizmos (a screen line each).
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public partial class GUIText
	{
		public string text = "";
		Material mat;
		public Material material { get { return mat ??= new Material(); } set { mat = value; } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		int width;

		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void Apply() { }
	}

	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			Object o;
			if (file.EndsWith(".png"))
			{
				byte[] b = File.ReadAllBytes(file);
				o = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(20)));
			}
			else o = new TextAsset(File.ReadAllText(file));
			o.name = Path.GetFileNameWithoutExtension(file);
			return o;
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { Player.ScreenLines.Add("sphere " + center + " r " + Vector3.F(radius, "F2") + " " + color); }
		public static void DrawWireSphere(Vector3 center, float radius) { Player.ScreenLines.Add("wire sphere " + center + " r " + Vector3.F(radius, "F2") + " " + color); }
	}
}
