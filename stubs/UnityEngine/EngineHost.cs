// Stand-in for the game engine's player loop (not Unity API): the host program loads scenes through
// it, runs frames of 0.02 s, feeds touches, mouse presses and OnGUI clicks, and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 0.02f;

		// The host gives what builds a scene's objects, or null for a name that it does not know.
		public static Func<string, Action> SceneBuilder;
		// The build's scene list, for LoadLevel(index).
		public static List<string> Scenes = new List<string> { "Main Menu", "Level_1" };
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> GuiLabels = new List<string>();
		public static Action<string> Output = Console.WriteLine;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingLevel, guiClick;
		internal static int frame;
		internal static double Now { get { return frame * 0.02; } }
		static bool loading;

		internal class Invoke { public MonoBehaviour owner; public string method; public double next; public float rate; }

		public static IEnumerable<GameObject> Roots { get { return Live().Where(g => g.transform.parent == null); } }
		// Every object of the loaded scenes, active or not.
		public static IEnumerable<GameObject> All { get { return objects.Where(g => !g.asset && !g.destroyed).ToList(); } }

		public static void Print(string line)
		{
			Lines.Add(line);
			if (Output != null) Output(line);
		}

		// Leaves no object, time or input behind, and reads the PlayerPrefs file again on next use.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); Resources.Clear();
			Lines.Clear(); Errors.Clear(); GuiLabels.Clear();
			pendingLevel = null; guiClick = null; frame = 0;
			Application.loadedLevelName = "";
			Input.Clear();
			PlayerPrefs.loaded = false;
		}

		// Marks an object built by the host as an asset (a prefab): out of the scene, never run.
		public static GameObject Prefab(GameObject go) { MarkAsset(go); return go; }

		public static void LoadScene(string name)
		{
			pendingLevel = null;
			Action build = SceneBuilder(name);
			if (build == null) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			Application.loadedLevelName = name;
			loading = true;
			try { build(); }
			finally { loading = false; }
			Activate(Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !m.awoken).Cast<Component>().ToList());
		}

		public static void Frame()
		{
			frame++;
			StartScripts();
			// With frames of exactly one fixed step, FixedUpdate runs once before each Update,
			// never zero or several times as it can in Unity.
			foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Send(m, "FixedUpdate");
			Physics.Step();
			foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Send(m, "Update");
			RunCoroutines();
			GuiLabels.Clear();
			// OnGUI runs once per frame here, where Unity calls it for each GUI event, layout and
			// repaint included.
			foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Send(m, "OnGUI");
			guiClick = null;
			foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
			pendingDestroy.Clear();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		// Start runs before a behaviour's first frame, and before a press reaches it.
		public static void StartScripts()
		{
			foreach (MonoBehaviour m in Behaviours().Where(m => !m.started)) { m.started = true; Send(m, "Start"); }
		}

		public static void Run(float seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < n; i++) Frame();
		}

		// A finger at pixel x, y: Began on the first frame, Stationary while held, Ended on release.
		public static void Touch(float x, float y, float seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i <= n; i++)
			{
				Input.touches.Clear();
				// Only one finger is fed and it never moves, so TouchPhase.Moved never occurs.
				Input.touches.Add(new Touch { position = new Vector2(x, y), phase = i == 0 ? TouchPhase.Began : i == n ? TouchPhase.Ended : TouchPhase.Stationary });
				Frame();
			}
			Input.touches.Clear();
		}

		public static void Mouse(int button, float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = button;
			Frame();
			Input.mouseDown = -1;
		}

		public static void ClickGui(string caption) { guiClick = caption; Frame(); }

		public static void Quit()
		{
			// Only OnApplicationQuit is sent; unlike Unity, no OnDisable or OnDestroy follows and
			// PlayerPrefs are not saved.
			foreach (MonoBehaviour m in Behaviours()) Send(m, "OnApplicationQuit");
		}

		// Calls a method on a behaviour as a UI event would; an exception is reported, not thrown.
		public static object Call(MonoBehaviour target, string method, params object[] args) { return Send(target, method, args); }

		#region Objects
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !m.destroyed && m.enabled && m.awoken).ToList();
		}

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject g in Subtree(c.gameObject)) yield return g;
		}

		internal static List<Component> ActiveIn(GameObject go)
		{
			return Subtree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
		}

		internal static void MarkAsset(GameObject go) { foreach (GameObject g in Subtree(go)) g.asset = true; }

		internal static Component Add(GameObject go, Type type, bool raw = false)
		{
			if (!raw)
				foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
					if (go.GetComponent(r.m_Type0) == null) Add(go, r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			if (!raw && !loading && go.activeInHierarchy) Activate(new List<Component> { c });
			return c;
		}

		internal static void Activate(List<Component> list)
		{
			foreach (MonoBehaviour m in list.OfType<MonoBehaviour>())
			{
				if (m.destroyed || !m.gameObject.activeInHierarchy) continue;
				if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
				if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
			}
		}

		internal static void Deactivate(List<Component> list)
		{
			foreach (MonoBehaviour m in list.OfType<MonoBehaviour>())
			{
				foreach (Coroutine c in coroutines.Where(c => c.owner == m)) c.done = true;
				if (m.awoken && m.enabled) Send(m, "OnDisable");
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); return; }
			// Destroyed behaviours get no OnDestroy, only OnDisable for those active and enabled,
			// while Unity sends OnDestroy as well.
			Deactivate(ActiveIn(go));
			foreach (GameObject g in Subtree(go).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			if (go.transform._parent != null) go.transform._parent.children.Remove(go.transform);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position ?? src.transform.position;
			root.transform.localRotation = rotation ?? src.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (!loading) Activate(ActiveIn(root));
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			Transform t = go.transform, s = src.transform;
			if (parent != null) { t._parent = parent; parent.children.Add(t); }
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			map[src] = go; map[s] = t;
			foreach (Component c in src.components.Skip(1)) map[c] = Add(go, c.GetType(), true);
			foreach (Transform child in s.children) CloneTree(child.gameObject, t, map);
			return go;
		}

		// Every field of the component's own classes is copied; references into the original's
		// hierarchy point to the matching clone.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!(o is null)) { Object c; return map.TryGetValue(o, out c) ? c : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
		#endregion

		#region Messages and coroutines
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Found by name through the class and its base classes, at any access level.
		internal static object Send(MonoBehaviour target, string name, params object[] args)
		{
			string key = target.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e)
		{
			Errors.Add(e.ToString());
			Print("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			var c = new Coroutine { owner = owner, routine = routine, methodName = name };
			// A coroutine on an inactive object is silently marked done, where Unity logs an error
			// that it could not be started.
			if (!owner.gameObject.activeInHierarchy) { c.done = true; return c; }
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.startFrame = frame;
			c.waitFor = null;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { c.done = true; Report(e); return; }
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.resumeAt = w != null ? Now + w.seconds : 0;
			c.waitFor = c.routine.Current;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.startFrame == frame) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				Coroutine inner = c.waitFor as Coroutine;
				WWW www = c.waitFor as WWW;
				// A coroutine waiting on a WWW resumes on the next frame, since every request here
				// is already done when it is created.
				if ((inner != null && !inner.done) || (www != null && !www.isDone) || c.resumeAt > Now + 1e-6) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Invoke i in invokes.ToList())
			{
				if (i.owner.destroyed) continue;
				for (; i.next <= Now + 1e-6 && invokes.Contains(i); i.next += i.rate)
				{
					Send(i.owner, i.method);
					if (i.rate <= 0f) { invokes.Remove(i); break; }
				}
			}
		}
		#endregion
	}
}
