// Stand-in for Unity's screen, camera, input, physics ray, PlayerPrefs, WWW and the Android bridge
// (AndroidJavaClass/AndroidJavaObject with a stand-in device), written from the game's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>The stand-in device's display (ANDROID_DISPLAY).</summary>
		public static int width { get { return AndroidJavaObject.Display [0]; } }
		public static int height { get { return AndroidJavaObject.Display [1]; } }
	}

	/// <summary>Orthographic, one world unit to one pixel: x and y map one to one.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity's Camera.main gives the first enabled camera tagged MainCamera. This one takes the
		/// first object with the tag and does not check whether the camera is enabled.
		/// </summary>
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectsWithTag ("MainCamera").FirstOrDefault ();
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}
		public Vector3 ScreenToWorldPoint (Vector3 p) { return new Vector3 (p.x, p.y, transform.position.z + p.z); }
		public Vector3 WorldToScreenPoint (Vector3 p) { return new Vector3 (p.x, p.y, p.z - transform.position.z); }
		public Ray ScreenPointToRay (Vector3 p) { return new Ray (ScreenToWorldPoint (p)); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public int fingerId;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly List<Touch> touches = new List<Touch> ();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The front-most active object whose enabled collider holds the point.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			Collider best = Host.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.Components.OfType<Collider> ())
				.Where (c => c.enabled && c.bounds.Contains2D (ray.origin.x, ray.origin.y))
				.OrderBy (c => c.transform.position.z).FirstOrDefault ();
			hit = best == null ? new RaycastHit () : new RaycastHit { transform = best.transform, collider = best, point = ray.origin };
			return best != null;
		}
	}

	/// <summary>Kept in a file between runs, as on the phone (PRISON_PREFS, or PlayerPrefs.txt).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		public static string FilePath = Environment.GetEnvironmentVariable ("PRISON_PREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (FilePath != null && File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							int tab = line.IndexOf ('\t');
							if (tab > 0) values [line.Substring (0, tab)] = line.Substring (tab + 1);
						}
				}
				return values;
			}
		}

		/// <summary>
		/// Every set rewrites the whole file at once. Unity keeps changes in memory until Save is
		/// called or the player quits normally.
		/// </summary>
		static void Set (string key, string value)
		{
			Values [key] = value;
			Save ();
		}

		public static void Save ()
		{
			if (FilePath != null) File.WriteAllLines (FilePath, Values.Select (kv => kv.Key + "\t" + kv.Value));
		}

		/// <summary>Forgets what was read, so the file is read again (a new start of the player).</summary>
		public static void Reload () { values = null; }

		public static void DeleteAll () { Values.Clear (); Save (); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { Values.Remove (key); Save (); }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, value); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			int v;
			return Values.ContainsKey (key) && int.TryParse (Values [key], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			float v;
			return Values.ContainsKey (key) && float.TryParse (Values [key], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Values.ContainsKey (key) ? Values [key] : defaultValue;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();
		public void AddField (string name, string value) { fields.Add (new KeyValuePair<string, string> (name, value)); }
		public void AddField (string name, int value) { AddField (name, value.ToString (CultureInfo.InvariantCulture)); }
	}

	/// <summary>Real HTTP through HttpClient, which honours http_proxy; done before the coroutine goes on.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		public string text = "";
		public string error;
		/// <summary>
		/// This starts true because the constructor blocks until the response arrives or the 10
		/// second timeout runs out. Unity's WWW fills in over later frames.
		/// </summary>
		public bool isDone = true;

		public WWW (string url) : this (url, null) { }

		public WWW (string url, WWWForm form)
		{
			try {
				HttpResponseMessage response = form == null ? client.GetAsync (url).Result
					: client.PostAsync (url, new FormUrlEncodedContent (form.fields)).Result;
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
			if (error != null) Debug.LogWarning ("WWW " + url + ": " + error);
		}

		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	/// <summary>The stand-in device: its display metrics come from ANDROID_DISPLAY ("width x height @ dpi"),
	/// by default a 640 x 960 phone at 320 dpi; its installed packages from ANDROID_PACKAGES (names
	/// separated by commas, none by default).</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object> ();

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		public static int[] Display {
			get {
				string spec = Environment.GetEnvironmentVariable ("ANDROID_DISPLAY") ?? "640x960@320";
				return spec.Split ('x', '@').Select (int.Parse).ToArray ();
			}
		}

		public static string[] Packages {
			get { return (Environment.GetEnvironmentVariable ("ANDROID_PACKAGES") ?? "").Split (',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries); }
		}

		public T Get<T> (string field) { return (T)Convert.ChangeType (fields [field], typeof (T)); }

		/// <summary>
		/// Only the two display lookups are answered and any other method throws. Unity's class
		/// would forward the call to Java.
		/// </summary>
		public T Call<T> (string method, params object[] args)
		{
			if (method == "getWindowManager") return (T)(object)new AndroidJavaObject ("android.view.WindowManager");
			if (method == "getDefaultDisplay") return (T)(object)new AndroidJavaObject ("android.view.Display");
			throw new InvalidOperationException ("no such call on the stand-in device: " + className + "." + method);
		}

		public void Call (string method, params object[] args)
		{
			if (method == "getMetrics") {
				int[] d = Display;
				AndroidJavaObject metrics = (AndroidJavaObject)args [0];
				metrics.fields ["widthPixels"] = d [0];
				metrics.fields ["heightPixels"] = d [1];
				metrics.fields ["densityDpi"] = d [2];
				metrics.fields ["xdpi"] = (float)d [2];
				metrics.fields ["ydpi"] = (float)d [2];
				return;
			}
			throw new InvalidOperationException ("no such call on the stand-in device: " + className + "." + method);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T GetStatic<T> (string field)
		{
			if (field == "currentActivity") return (T)(object)new AndroidJavaObject ("com.unity3d.player.UnityPlayerActivity");
			throw new InvalidOperationException ("no such field on the stand-in device: " + className + "." + field);
		}

		/// <summary>
		/// This prints the class and method and ignores the arguments. Unity's class invokes the
		/// static Java method.
		/// </summary>
		public void CallStatic (string method, params object[] args)
		{
			Host.Print ("[android] " + className + "." + method);
		}
	}
}
