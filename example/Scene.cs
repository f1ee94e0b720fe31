// Helpers with which the player lays out a scene in code: objects, sprites, scripts and the values
// a scene's inspector held.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Scene
	{
		public static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
		{
			GameObject g = new GameObject (name);
			if (parent != null) g.transform.parent = parent.transform;
			g.transform.localPosition = new Vector3 (x, y, z);
			g.SetActive (active);
			return g;
		}

		/// <summary>A sprite showing the named art; a collider where a tap reaches it.</summary>
		public static tk2dSprite Sprite (string name, string art, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool collider = false, bool colliderOn = true)
		{
			GameObject g = Obj (name, parent, x, y, z);
			tk2dSprite s = g.AddComponent<tk2dSprite> ();
			s.SetSprite (art);
			if (collider) g.AddComponent<BoxCollider> ().enabled = colliderOn;
			return s;
		}

		public static T Add<T> (GameObject g, Action<T> set = null) where T : Component
		{
			T c = g.AddComponent<T> ();
			if (set != null) set (c);
			return c;
		}

		/// <summary>An inspector value of a private [SerializeField] field.</summary>
		public static void Set (object target, string field, object value)
		{
			target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
		}

		public static AudioClip Clip (string name, float length = 0.5f) { return new AudioClip (name, length); }

		public static void Camera ()
		{
			GameObject cam = Obj ("Main Camera", null, 320, 480, -100);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera> ();
		}

		/// <summary>Kept across scenes by its own Awake; a copy in each scene removes itself.</summary>
		public static void SoundManager ()
		{
			Add<SoundManager> (Obj ("SoundManager"), m => {
				BGM bgm = new BGM ();
				Set (bgm, "clip", Clip ("bgm_main", 120));
				Set (m, "bgm_list", new[] { bgm });
				SE[] list = new SE[32];
				for (int i = 0; i < list.Length; i++) {
					list [i] = new SE ();
					Set (list [i], "clip", Clip ("se_" + i));
				}
				Set (m, "se_list", list);
			});
		}
	}
}
