// The player: the host's part of the game (Unity's player loop, the scenes, the taps). It opens a
// scene, then reads one command a line, runs a frame after each and prints what happened.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Player
{
	public class Game
	{
		/// <summary>
		/// Reads commands from standard input until it ends, passing each line to Do, so a whole
		/// script can be piped in and runs in order.
		/// </summary>
		public static void Main (string[] args)
		{
			Game game = new Game ();
			// With no argument the player starts at "Title"; otherwise the first argument names
			// the level, such as "3st".
			game.Start (args.Length > 0 ? args [0] : "Title");
			string line;
			while ((line = Console.ReadLine ()) != null) game.Do (line);
		}

		/// <summary>A new start of the player at that scene; opened may change what the scene held.</summary>
		public void Start (string level, Action opened = null)
		{
			// Host.Reset and PlayerPrefs.Reload run first, so nothing from an earlier start
			// remains when the builder is set and the level opened.
			Host.Reset ();
			PlayerPrefs.Reload ();
			Host.SceneBuilder = Scenes.Build;
			Host.Open (level);
			// The callback runs after the scene is opened but before its first frame, so whatever
			// it changes is already in place when the scripts first run.
			if (opened != null) opened ();
			Host.Frame ();
		}

		public void Do (string line)
		{
			string[] w = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are dropped with no echo and no frame.
			if (w.Length == 0 || w [0].StartsWith ("#")) return;
			Host.Print ("> " + line.Trim ());
			switch (w [0]) {
			case "tap":
				GameObject g = GameObject.Find (w [1]);
				// A tap reaches an object only if it is found by name and has an enabled collider.
				// Each MonoBehaviour on it then gets OnMouseDown, taken from a copied list so a
				// handler that adds or removes components does not disturb the loop.
				if (g == null || g.collider == null || !g.collider.enabled) Host.Print ("[tap] " + w [1] + " takes no tap");
				else foreach (MonoBehaviour m in g.Components.OfType<MonoBehaviour> ().ToList ()) Host.Call (m, "OnMouseDown", null, false);
				break;
			// With a fourth word the argument goes through Arg, so "send EscapeManager AddItem 2"
			// sends the int 2. With three words the method is sent with no argument.
			case "send":
				GameObject target = GameObject.Find (w [1]);
				if (target == null) Host.Print ("[send] no active " + w [1]);
				else if (w.Length > 3) target.SendMessage (w [2], Arg (w [3]));
				else target.SendMessage (w [2]);
				break;
			case "wait":
				Host.Run (float.Parse (w [1], CultureInfo.InvariantCulture));
				// Returns instead of breaking, so no extra Host.Frame follows; time passes only
				// through Host.Run.
				return;
			case "tilt":
				Input.acceleration = new Vector3 (F (w [1]), F (w [2]), F (w [3]));
				break;
			case "touch":
				// Each touch command adds one touch in phase Ended at the given position.
				Input.touches.Add (new Touch { phase = TouchPhase.Ended, position = new Vector2 (F (w [1]), F (w [2])) });
				break;
			case "pause":
			case "resume":
				// The objects and their behaviours are copied to lists before the calls. "pause"
				// passes true and "resume" passes false.
				foreach (MonoBehaviour m in Host.Objects.ToList ().SelectMany (o => o.Components.OfType<MonoBehaviour> ()).ToList ())
					Host.Call (m, "OnApplicationPause", w [0] == "pause", true);
				break;
			case "show":
				Host.Print (Show (w [1]));
				return;
			// show and unknown commands only print, so they return without running a frame.
			default:
				Host.Print ("commands: tap NAME, send NAME METHOD [ARG], wait SECONDS, tilt X Y Z, touch X Y, pause, resume, show NAME");
				return;
			}
			// Every command that changes state (tap, send, tilt, touch, pause, resume) ends with
			// exactly one frame.
			Host.Frame ();
		}

		/// <summary>
		/// Invariant culture makes "0.5" parse the same way in any locale.
		/// </summary>
		static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

		static object Arg (string s)
		{
			int i;
			float f;
			// Tries int, then float, then the exact words true and false, and otherwise keeps the
			// string: "3" gives 3, "3.5" gives 3.5f, "true" gives true, "Key7" stays "Key7".
			if (int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
			if (float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
			if (s == "true" || s == "false") return s == "true";
			return s;
		}

		/// <summary>The object's active state, position, sprite, alpha and collider.</summary>
		public static string Show (string name)
		{
			// Prefers an active object of that name and falls back to an inactive one, so hidden
			// objects are still reported.
			GameObject g = Host.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy) ?? Host.Objects.FirstOrDefault (o => o.name == name);
			if (g == null) return name + ": none";
			string s = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " at " + g.transform.position;
			tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite> ();
			// Adds the current sprite's name and its alpha to two decimals, then "hidden" when the
			// renderer is off.
			if (sprite != null) s += " sprite " + sprite.GetCurrentSpriteDef ().name + " alpha " + sprite.color.a.ToString ("0.00", CultureInfo.InvariantCulture) + (g.renderer.enabled ? "" : " hidden");
			if (g.collider != null) s += " collider " + (g.collider.enabled ? "on" : "off");
			AdViewBase ad = g.GetComponent<AdViewBase> ();
			if (ad != null) s += " ad " + ad;
			if (g.guiText != null) s += " text '" + g.guiText.text + "'" + (g.guiText.enabled ? "" : " hidden");
			return s;
		}
	}
}
