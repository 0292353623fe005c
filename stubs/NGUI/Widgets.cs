// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite) and their assets (UIAtlas, UIFont): the state that
// the project reads and writes, kept in serialized fields so that Instantiate copies it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	// Size in local units before the transform's scale (NGUI's relative size); a sprite is one unit square.
	internal virtual Vector2 relativeSize { get { return Vector2.one; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	// Monospaced: a unit per character, a unit per line.
	internal override Vector2 relativeSize
	{
		get { var lines = text.Split('\n'); return new Vector2(lines.Max(l => l.Length), lines.Length); }
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";

	// Scales the widget to its sprite's size in pixels.
	public void MakePixelPerfect()
	{
		var sprite = atlas ? atlas.GetSprite(spriteName) : null;
		if (sprite != null) transform.localScale = new Vector3(sprite.inner.width, sprite.inner.height, 1);
	}
}

public class UIAtlas : MonoBehaviour
{
	[Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect inner;
	}

	public List<Sprite> spriteList = new List<Sprite>();
	// An atlas with a replacement hands out the replacement's sprites.
	public UIAtlas replacement;

	public Sprite GetSprite(string name)
	{
		return replacement ? replacement.GetSprite(name) : spriteList.FirstOrDefault(s => s.name == name);
	}
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}
