// Stand-in for the Unity player: the scene, the frame loop with Unity's lifecycle order, messages, coroutines,
// invokes, Instantiate's copying, destroying and level loads. Frame, Run, MakePrefab, SceneLoader and ScreenLines
// are the stand-in's own handles for the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static partial class Player
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static List<Behaviour> held;
		static bool inFrame, loadPending;
		static string levelName;
		static int levelIndex;

		/// <summary>What the last frame drew: Debug's lines, OnGUI, GUIText and Gizmos, a line per control.</summary>
		public static readonly List<string> ScreenLines = new List<string>();
		/// <summary>Called by Application.LoadLevel at the end of the frame with the level's name (or null) and index (or -1).</summary>
		public static Action<string, int> SceneLoader;

		static partial void PhysicsStep();
		static partial void MouseMessages();
		static partial void RunGUI();

		public static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame(); }

		public static void Frame(float seconds = 0.02f)
		{
			inFrame = true;
			ScreenLines.Clear();
			Time.Advance(seconds);
			foreach (var b in pendingAwake.ToList())
			{
				pendingAwake.Remove(b);
				if (b && b.gameObject.inScene && b.gameObject.activeInHierarchy && !b.awoken) Awake(b);
			}
			StartAll();
			// Runs FixedUpdate exactly once per frame, with Time.deltaTime equal to that frame's
			// length. Unity runs it zero or more times per frame, each time with the fixed
			// timestep.
			if (Time.timeScale > 0) { CallAll("FixedUpdate"); PhysicsStep(); }
			MouseMessages();
			CallAll("Update");
			foreach (var mb in scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) RunTimers(mb);
			CallAll("LateUpdate");
			RunGUI();
			foreach (var o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
			inFrame = false;
			if (!loadPending) return;
			loadPending = false;
			foreach (var go in scene.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			SceneLoader?.Invoke(levelName, levelIndex);
		}

		/// <summary>Takes the object and its children out of the scene, as an asset that Instantiate copies.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (var g in Hierarchy(go)) { scene.Remove(g); g.inScene = false; }
			pendingAwake.RemoveAll(b => !b.gameObject.inScene);
			return go;
		}

		internal static void RequestLoad(string name, int index) { loadPending = true; levelName = name; levelIndex = index; }

		/// <summary>The scene's started, enabled and active behaviours in creation order.</summary>
		internal static List<Behaviour> Behaviours()
		{
			return scene.ToList().SelectMany(g => g.components.OfType<Behaviour>()).Where(Live).ToList();
		}
		static bool Live(Behaviour b) { return b && b.started && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }
		static void CallAll(string method) { foreach (var b in Behaviours()) if (Live(b)) Call(b, method); }

		static void StartAll()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (var b in scene.ToList().SelectMany(g => g.components.OfType<Behaviour>()).ToList())
					if (b && b.awoken && !b.started && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy)
					{
						b.started = again = true;
						Call(b, "Start");
					}
			}
		}

		static void Awake(Behaviour b)
		{
			b.awoken = true;
			Call(b, "Awake");
			if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void Added(Component c)
		{
			if (!(c is Behaviour b) || !c.gameObject.inScene) return;
			// Outside a frame, a newly added behaviour's Awake and OnEnable wait for the next
			// Frame. Unity calls Awake inside AddComponent itself when the object is active.
			if (held != null) held.Add(b);
			else if (inFrame && c.gameObject.activeInHierarchy) Awake(b);
			else pendingAwake.Add(b);
		}

		internal static void ActiveChanged(GameObject g, bool active)
		{
			foreach (var b in g.components.OfType<Behaviour>().ToList())
			{
				if (active && !b.awoken) { if (inFrame) Awake(b); else if (!pendingAwake.Contains(b)) pendingAwake.Add(b); }
				else if (b.awoken && b.enabled) Call(b, active ? "OnEnable" : "OnDisable");
				if (!active && b is MonoBehaviour mb) mb.routines.Clear();
			}
		}

		internal static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.children.ToList())
				foreach (var g in Hierarchy(child.gameObject)) yield return g;
		}

		static void RunTimers(MonoBehaviour mb)
		{
			foreach (var inv in mb.invokes.ToList())
			{
				if (!mb || Time.time < inv.due || !mb.invokes.Contains(inv)) continue;
				if (inv.repeat > 0) inv.due += inv.repeat; else mb.invokes.Remove(inv);
				Call(mb, inv.method);
			}
			foreach (var r in mb.routines.ToList())
				if (mb && r.frame != Time.frameCount && Time.time >= r.wakeAt && mb.routines.Contains(r)) Step(mb, r);
		}

		internal static void Step(MonoBehaviour mb, MonoBehaviour.Routine r)
		{
			r.frame = Time.frameCount;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { mb.routines.Remove(r); return; }
			r.wakeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int argCount = 0)
		{
			if (methods.TryGetValue((type, name, argCount), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
			{
				var all = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToList();
				found = all.FirstOrDefault(m => m.GetParameters().Length == argCount) ?? all.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			return methods[(type, name, argCount)] = found;
		}

		/// <summary>Calls a script method by name; an IEnumerator result runs as a coroutine. False when there is none.</summary>
		internal static bool Call(object target, string method, params object[] args)
		{
			var m = FindMethod(target.GetType(), method, args.Length);
			if (m == null) return false;
			try
			{
				var result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartRoutine(e, null);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToList()) DestroyComponent(c);
				go.destroyed = true;
				scene.Remove(go);
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b && b.awoken)
			{
				if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
				Call(b, "OnDestroy");
			}
			c.destroyed = true;
			if (c is MonoBehaviour mb) { mb.invokes.Clear(); mb.routines.Clear(); }
		}

		// ---- serialized fields: Unity's defaults and Instantiate's copy ----

		static bool IsSerializedType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsPointer) return false;
			if (t.IsArray) return IsSerializedType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializedType(t.GetGenericArguments()[0]);
			return t.IsValueType || IsSerializableClass(t);
		}
		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsSerializable && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t);
		}
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly && IsSerializedType(f.FieldType))
						yield return f;
		}
		static object New(Type t)
		{
			return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : RuntimeHelpers.GetUninitializedObject(t);
		}

		/// <summary>Unity's serialized fields never start null: strings "", lists and arrays empty, [Serializable] classes new.</summary>
		internal static void FillSerialized(object o, int depth)
		{
			foreach (var f in SerializedFields(o.GetType()))
			{
				if (f.GetValue(o) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(o, "");
				else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType) f.SetValue(o, Activator.CreateInstance(t));
				else if (IsSerializableClass(t) && depth < 7) { var v = New(t); FillSerialized(v, depth + 1); f.SetValue(o, v); }
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return o && map.TryGetValue(o, out var copy) ? copy : v;
			if (v is Array a)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return na;
			}
			if (v is IList list)
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in list) nl.Add(CopyValue(e, map, depth));
				return nl;
			}
			if (depth >= 7) return null;
			var n = New(v.GetType());
			CopyFields(v, n, map, depth + 1);
			return n;
		}
		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			// Only GameObjects and components can be copied here; any other Object fails the cast.
			// Unity can also instantiate a ScriptableObject.
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			held = new List<Behaviour>();
			var copy = CloneTree(source, map);
			foreach (var pair in map.Where(p => p.Key is Component)) CopyFields(pair.Key, pair.Value, map, 0);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			var born = held;
			held = null;
			foreach (var b in born) Added(b);
			return map[original];
		}
		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components.Skip(1).Where(c => c))
			{
				var nc = map[c] = go.AddRaw(c.GetType());
				if (c is Behaviour b) ((Behaviour)nc).isEnabled = b.enabled;
			}
			foreach (var child in source.transform.children)
			{
				var cc = CloneTree(child.gameObject, map);
				cc.transform.parentRaw = go.transform;
			}
			return go;
		}
	}
}
