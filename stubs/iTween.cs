// Stand-in for iTween (a tweening library), plain: ValueTo and FadeFrom add an iTween component to the target that
// runs linearly over "time" seconds (scaled time) after "delay"; a newer tween of the same kind replaces the older.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool fade;
	string onupdate;
	float from, to, time, delay, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Calls args["onupdate"] by name on the target each frame with the value from args["from"] to args["to"].
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Begin(target, args, false, F(args, "from"), F(args, "to")).onupdate = (string)args["onupdate"];
	}

	// Sets the alpha of the target's GUIText to args["alpha"], then brings it back to what it was.
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		Material m = target.GetComponent<GUIText>().material;
		Color c = m.color;
		Begin(target, args, true, F(args, "alpha"), c.a);
		c.a = F(args, "alpha");
		m.color = c;
	}

	static float F(Hashtable args, string key, float otherwise = 0) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	static iTween Begin(GameObject target, Hashtable args, bool fade, float from, float to)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.fade == fade) Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.fade = fade;
		t.from = from;
		t.to = to;
		t.time = F(args, "time", 1);
		t.delay = F(args, "delay");
		return t;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = Mathf.Clamp01((elapsed - delay) / time), v = from + (to - from) * k;
		if (fade)
		{
			Material m = GetComponent<GUIText>().material;
			m.color = new Color(m.color.r, m.color.g, m.color.b, v);
		}
		else gameObject.SendMessage(onupdate, v);
		if (k >= 1) Destroy(this);
	}
}
