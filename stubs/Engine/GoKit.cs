// Stand-in for GoKit (Go.to, GoTweenConfig): moves position, scale or rotation from the current
// value to the target over time on the player loop, then calls onComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AbstractGoTween { }

public class GoTween : AbstractGoTween { }

public class GoTweenConfig
{
	internal readonly List<KeyValuePair<string, Vector3>> properties = new List<KeyValuePair<string, Vector3>> ();
	internal Action<AbstractGoTween> complete;
	internal int iterations = 1;

	GoTweenConfig Add (string property, Vector3 end, bool isRelative)
	{
		properties.Add (new KeyValuePair<string, Vector3> (property + (isRelative ? "+" : ""), end));
		return this;
	}

	public GoTweenConfig localPosition (Vector3 end, bool isRelative = false) { return Add ("localPosition", end, isRelative); }
	public GoTweenConfig position (Vector3 end, bool isRelative = false) { return Add ("position", end, isRelative); }
	public GoTweenConfig scale (Vector3 end, bool isRelative = false) { return Add ("scale", end, isRelative); }
	public GoTweenConfig rotation (Vector3 end, bool isRelative = false) { return Add ("rotation", end, isRelative); }
	public GoTweenConfig localEulerAngles (Vector3 end, bool isRelative = false) { return Add ("localEulerAngles", end, isRelative); }
	public GoTweenConfig setIterations (int count) { iterations = count; return this; }
	public GoTweenConfig onComplete (Action<AbstractGoTween> action) { complete = action; return this; }
}

public static class Go
{
	static Vector3 Get (Transform t, string p)
	{
		switch (p) {
		case "localPosition": return t.localPosition;
		case "position": return t.position;
		case "scale": return t.localScale;
		case "rotation": return t.eulerAngles;
		default: return t.localEulerAngles;
		}
	}

	static void Set (Transform t, string p, Vector3 v)
	{
		switch (p) {
		case "localPosition": t.localPosition = v; break;
		case "position": t.position = v; break;
		case "scale": t.localScale = v; break;
		case "rotation": t.eulerAngles = v; break;
		default: t.localEulerAngles = v; break;
		}
	}

	public static GoTween to (Transform target, float duration, GoTweenConfig config)
	{
		GoTween tween = new GoTween ();
		var starts = new List<Vector3> ();
		var ends = new List<Vector3> ();
		foreach (var p in config.properties) {
			string name = p.Key.TrimEnd ('+');
			Vector3 from = Get (target, name);
			starts.Add (from);
			ends.Add (p.Key.EndsWith ("+") ? from + p.Value : p.Value);
		}
		float elapsed = 0, total = duration * config.iterations;
		Host.Tickers.Add (() => {
			if (target == null) return true;
			elapsed += Time.deltaTime;
			// Values move linearly, and each iteration restarts from the start values, with the
			// last frame snapping to the end. GoKit's ease types and its other loop types, such as
			// ping-pong, have no counterpart in this stub.
			float t = elapsed >= total ? 1 : (elapsed % duration) / duration;
			for (int i = 0; i < starts.Count; i++)
				Set (target, config.properties [i].Key.TrimEnd ('+'), Vector3.Lerp (starts [i], ends [i], t));
			if (elapsed < total) return false;
			if (config.complete != null) config.complete (tween);
			return true;
		});
		return tween;
	}

}
