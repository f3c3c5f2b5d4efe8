// Stand-in for the game engine's object model (Unity 4 API): objects, game objects, components,
// behaviours with coroutines, and the transform tree. Only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type type) { m_Type0 = type; }
	}
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone(original, position, rotation); }
		public static void Destroy(Object o) { if (o) EngineHost.pendingDestroy.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset, keep;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.Add(this, typeof(Transform));
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<Component> before = EngineHost.ActiveIn(this);
			active = value;
			if (value) EngineHost.Activate(EngineHost.ActiveIn(this).Where(c => !before.Contains(c)).ToList());
			else EngineHost.Deactivate(before);
		}

		public T AddComponent<T>() where T : Component { return (T)EngineHost.Add(this, typeof(T)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return EngineHost.Subtree(this).Where(g => g.activeInHierarchy || g == this).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		/// <summary>
		/// The name is compared as a whole string in this stub, so a name containing '/' is not
		/// read as a path through the hierarchy as it is in Unity's GameObject.Find.
		/// </summary>
		public static GameObject Find(string name) { return EngineHost.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// Any string is accepted as a tag here, and no match just gives null, unlike Unity, which
		/// throws when the tag is not defined in the project's tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return EngineHost.Live().FirstOrDefault(g => g.tag == tag); }

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so setting it calls no OnEnable or OnDisable, whereas
		/// Unity's enabled property invokes those methods on scripts when it changes.
		/// </summary>
		public bool enabled = true;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal object waitFor;
		internal double resumeAt;
		internal int startFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			return EngineHost.StartCoroutine(this, (IEnumerator)EngineHost.Send(this, methodName), methodName);
		}
		// Stops only the coroutines that were started by this name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this)) c.done = true;
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invoke { owner = this, method = methodName, next = EngineHost.Now + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) { value.children.Add(this); if (value.gameObject.asset) EngineHost.MarkAsset(gameObject); }
				position = p; rotation = r;
			}
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only direct children are searched, by exact name, in this stub, whereas Unity's
		/// FindChild also accepts a path with '/' through nested children.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
