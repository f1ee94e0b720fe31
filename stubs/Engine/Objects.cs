// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, Renderer, Collider, AudioSource, GUIText): the plain behaviour the game's scripts
// rely on, written from their calls. The frame loop that drives it is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object o)
		{
			if (!IsNull (o)) Host.destroyQueue.Add (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			if (IsNull (o)) return;
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate (Object original)
		{
			GameObject go = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = go.Clone (null);
			copy.name = go.name + "(Clone)";
			Host.AwakeTree (copy);
			return original is Component ? (Object)copy.GetComponent (original.GetType ()) : copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			return Host.Objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent (type)).FirstOrDefault (c => c != null);
		}

		public override string ToString () { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Host.Objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			// Only Awake is sent on activation, and no OnEnable or OnDisable message is sent,
			// unlike Unity, which calls them as an object becomes active or inactive.
			if (activeInHierarchy) Host.AwakeTree (this);
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			Attach (c);
			if (c is tk2dBaseSprite && GetComponent<Renderer> () == null) AddComponent<Renderer> ();
			if (activeInHierarchy && !Host.Loading && c is MonoBehaviour) Host.Awake ((MonoBehaviour)c);
			return c;
		}

		public Component AddComponent (string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className) ?? a.GetType ("UnityEngine." + className)).FirstOrDefault (t => t != null);
			return AddComponent (type);
		}

		public T GetComponent<T> () where T : class { return GetComponent (typeof (T)) as T; }
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type && !c.destroyed); }
		public IEnumerable<Component> Components { get { return components.Where (c => !c.destroyed); } }

		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public void SendMessage (string methodName) { Host.SendMessage (this, methodName, null, false); }
		public void SendMessage (string methodName, object value) { Host.SendMessage (this, methodName, value, true); }

		/// <summary>An active object by name; "/Name" is a root, "a/b" a path.</summary>
		public static GameObject Find (string path)
		{
			bool rooted = path.StartsWith ("/");
			string[] parts = path.TrimStart ('/').Split ('/');
			foreach (GameObject g in Host.Objects.ToList ()) {
				if (!g.activeInHierarchy || g.name != parts [parts.Length - 1]) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) {
					t = t.parent;
					ok = t != null && t.name == parts [i];
				}
				if (ok && !(rooted && t.parent != null)) return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.Objects.Where (g => g.activeInHierarchy && g.tag == tag).ToArray ();
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component c in components.Where (c => !(c is Transform) && !c.destroyed)) {
				Component cc = (Component)c.Copy ();
				cc.gameObject = copy;
				copy.components.Add (cc);
			}
			foreach (Transform child in transform.children.ToList ()) child.gameObject.Clone (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
		/// <summary>
		/// This is a shallow MemberwiseClone, so fields that point at objects in the original's
		/// hierarchy keep pointing at the originals. Unity's Instantiate instead redirects such
		/// references to the matching copies.
		/// </summary>
		internal virtual object Copy () { Component c = (Component)MemberwiseClone (); c.destroyed = false; return c; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine (this, routine); }
		public void StopAllCoroutines () { Host.coroutines.RemoveAll (c => c.owner == this); }
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.invokes.Add (new Host.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke () { Host.invokes.RemoveAll (i => i.owner == this); }
		public static void print (object message) { Debug.Log (message); }

		internal override object Copy ()
		{
			MonoBehaviour m = (MonoBehaviour)base.Copy ();
			m.awoken = m.started = false;
			return m;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 localEuler;

		public Transform parent {
			get { return parentTransform; }
			set {
				// Only the world position survives reparenting, while local scale and Euler angles
				// stay as they were. Unity, by default, also keeps world rotation and scale.
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount () { return children.Count; }
		public Transform GetChild (int index) { return children [index]; }

		public Vector3 position {
			// World position is the parent's position plus the local one, ignoring the parent's
			// rotation and scale, unlike Unity, where both transform the local position. For
			// example, a child at (1, 0, 0) under a parent at (2, 0, 0) scaled by 3 is at (3, 0,
			// 0) here, not (5, 0, 0).
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		static float Wrap (float a) { return Mathf.Repeat (a, 360f); }
		static Vector3 Wrap (Vector3 e) { return new Vector3 (Wrap (e.x), Wrap (e.y), Wrap (e.z)); }

		/// <summary>Angles are read back in 0..360.</summary>
		public Vector3 localEulerAngles { get { return Wrap (localEuler); } set { localEuler = value; } }
		public Vector3 eulerAngles {
			// Angles simply add to the parent's, which matches Unity only when the rotations share
			// one axis, such as two turns about z.
			get { return Wrap (parentTransform == null ? localEuler : parentTransform.eulerAngles + localEuler); }
			set { localEuler = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}
		public Quaternion rotation { get { return Quaternion.Euler (eulerAngles); } set { eulerAngles = value.eulerAngles; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		/// <summary>The sprite's size times its scale, centred on the object's position.</summary>
		public Bounds bounds {
			get {
				tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite> ();
				Vector3 size = sprite != null ? sprite.GetUntrimmedBounds ().size : Vector3.zero;
				Vector3 s = transform.localScale;
				return new Bounds (transform.position, new Vector3 (size.x * Mathf.Abs (s.x), size.y * Mathf.Abs (s.y), 0));
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return renderer != null ? renderer.bounds : new Bounds (transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size;
		/// <summary>
		/// Size is used as it stands, with no center offset and no scaling by the transform, unlike
		/// Unity's BoxCollider, whose center and world scale both apply.
		/// </summary>
		public override Bounds bounds { get { return size == Vector3.zero ? base.bounds : new Bounds (transform.position, size); } }
	}

	public class LineRenderer : Renderer { }
	public class Texture2D : Object { }
	public class GUIStyle { }
	public class Font : Object { }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIText : Behaviour
	{
		public string text = "";
		public TextAnchor anchor;
		public int fontSize;
		public Font font;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays a clip for its length and prints its name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		float endTime = -1;

		public void Play ()
		{
			if (clip == null) return;
			endTime = loop ? float.MaxValue : Time.time + clip.length;
			Host.Print ("[sound] " + clip.name);
		}

		public void Stop () { endTime = -1; }
		public bool isPlaying { get { return clip != null && Time.time < endTime; } }
	}
}
