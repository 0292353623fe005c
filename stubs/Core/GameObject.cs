// Stand-in for Unity's GameObject: components, activation, tags, messages and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad, inScene = true;
		internal bool active = true;
		/// <summary>
		/// A plain field that accepts any string. Unity's tag setter throws a UnityException for a
		/// tag that is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Player.scene.Add(this);
			AddComponent(typeof(Transform));
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = Player.Hierarchy(this).Where(g => g.activeInHierarchy).ToList();
			active = value;
			foreach (var g in Player.Hierarchy(this))
				if (g.activeInHierarchy != before.Contains(g)) Player.ActiveChanged(g, g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("UnityEngine." + className)).FirstOrDefault(t => t != null);
			if (type == null) { Debug.LogError("Can't add component '" + className + "' because it doesn't exist."); return null; }
			return AddComponent(type);
		}
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			return AddRaw(type);
		}
		internal Component AddRaw(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			Player.FillSerialized(c, 0);
			components.Add(c);
			Player.Added(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c && c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => c).ToArray(); }
		public T GetComponentInChildren<T>() where T : Component
		{
			return Player.Hierarchy(this).Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				if (mb && (value == null ? Player.Call(mb, methodName) : Player.Call(mb, methodName, value))) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public static GameObject Find(string name)
		{
			return Player.scene.FirstOrDefault(g => g && g.inScene && g.activeInHierarchy && g.name == name);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}
}
