using UnityEngine;

/// <summary>
/// Type-safe version of the PlayerPref class. Using the type-less PlayerPref.int family
/// allowed for errors. I WANT TO GET OFF MR. FRAKIN' STRING'S WILD RIDE!
/// </summary>
public abstract class PlayerPref<T> where T: System.IComparable{

	public string key;
	public T defaultValue;
	/// <summary>
	/// Once true, Get returns the cached value without reading storage. Only Set turns it on.
	/// </summary>
	protected bool readDone = false;
	protected T currentValue;

	/// <summary>
	/// Use this in code to get a type-safe, cached playerpref of your choosing
	/// in public params: make sure the default value for this gets put in inspector defaults!!
	/// </summary>
	public abstract T Value
	{
		get;
		// tries to save to disk, if necessary
		set;
	}

	protected void Set(T value, System.Action<string, T> setter)
	{
		// Until the first Set, always writes; after it, compares against the cache.
		if(!readDone || !value.Equals(currentValue))
		{
			currentValue = value;
			setter(key, value);
			// Flushes every change to storage immediately.
			PlayerPrefs.Save();

			readDone = true; // don't read
		}
	}

	protected T Get(System.Func<string, T, T> getter)
	{
		// Until a Set has run, every get reads through the getter again.
		if(!readDone)
		{
			// get value from disk
			currentValue = getter(key, defaultValue);
		}
		return currentValue;
	}
}

[System.Serializable]
public class PlayerPrefInt : PlayerPref<int>
{
	public PlayerPrefInt(string key, int defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public override int Value
	{
		get{ return Get(PlayerPrefs.GetInt); }
		set{ Set(value, PlayerPrefs.SetInt); }
	}
}

[System.Serializable]
public class PlayerPrefFloat : PlayerPref<float>
{
	public PlayerPrefFloat(string key, float defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public override float Value
	{
		get{ return Get(PlayerPrefs.GetFloat); }
		set{ Set(value, PlayerPrefs.SetFloat); }
	}
}

[System.Serializable]
public class PlayerPrefString : PlayerPref<string>
{
	public PlayerPrefString(string key, string defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public override string Value
	{
		get{ return Get(PlayerPrefs.GetString); }
		set{ Set(value, PlayerPrefs.SetString); }
	}
}

[System.Serializable]
public class PlayerPrefBool : PlayerPref<bool>
{
	public PlayerPrefBool(string key, bool defaultValue)
	{
		this.key = key;
		this.defaultValue = defaultValue;
	}

	public override bool Value
	{
		// Stored as int 1 or 0. Any nonzero stored value reads back as true.
		get{ return Get((x,y) => PlayerPrefs.GetInt(x, y?1:0) == 0? false: true); }
		set{ Set(value, (x,y) => PlayerPrefs.SetInt(x, y?1:0)); }
	}
}
