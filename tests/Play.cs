using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>One run of the player from a scene, with the commands a user types.</summary>
	public sealed class Play
	{
		static readonly string prefs = Path.Combine (Path.GetTempPath (), "prison-tests-prefs.txt");
		public readonly StringBuilder Log = new StringBuilder ();
		readonly Player.Game game = new Player.Game ();

		/// <summary>Fresh PlayerPrefs, set by setup, then the scene opens.</summary>
		public Play (string level, Action setup = null)
		{
			PlayerPrefs.FilePath = prefs;
			PlayerPrefs.Reload ();
			PlayerPrefs.DeleteAll ();
			if (setup != null) setup ();
			Host.Output = line => Log.AppendLine (line);
			game.Start (level);
		}

		public Play Do (params string[] lines)
		{
			foreach (string line in lines) game.Do (line);
			return this;
		}

		public string Show (string name) { return Player.Game.Show (name); }

		/// <summary>No error was logged but those expected.</summary>
		public void NoErrors (params string[] expected)
		{
			foreach (string e in Host.Errors)
				Assert.True (Array.Exists (expected, x => e.Contains (x)), "unexpected error: " + e + "\n" + Log);
		}
	}
}
