using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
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
		static readonly string settings = Path.Combine (Path.GetTempPath (), "prison-tests-settings.xml");
		public static readonly string ServerUrl;

		/// <summary>The game server's stand-in, on a loopback port, reached through the proxy setting.</summary>
		static Play ()
		{
			var app = GameServer.Server.Build (new[] { "--urls", "http://127.0.0.1:0" });
			app.StartAsync ().Wait ();
			ServerUrl = app.Urls.First ();
			HttpClient.DefaultProxy = new WebProxy (ServerUrl);
			GameServer.Server.SettingsFile = settings;
			Settings ();
		}

		/// <summary>The settings XML the server answers with.</summary>
		public static void Settings (string actadrate = "0", string adenable = "1", string webviewmoderate = "1", string wallmode = "1", string nendorate = "5")
		{
			File.WriteAllText (settings, "<settings><nendorate>" + nendorate + "</nendorate><imobilerate>4</imobilerate><actadrate>" + actadrate
				+ "</actadrate><actadpackage>com.example.other</actadpackage><bignendrate>3</bignendrate><webviewmoderate>" + webviewmoderate
				+ "</webviewmoderate><adenable>" + adenable + "</adenable><toolpos>12.5</toolpos><wallmode>" + wallmode + "</wallmode></settings>");
		}

		/// <summary>The forms posted to that path since the test began.</summary>
		public static List<Dictionary<string, string>> Posts (string path)
		{
			lock (GameServer.Server.Posts) return GameServer.Server.Posts.Where (p => p.Key == path).Select (p => p.Value).ToList ();
		}

		/// <summary>Fresh PlayerPrefs, set by setup, then the scene opens.</summary>
		public Play (string level, Action setup = null, Action opened = null)
		{
			PlayerPrefs.FilePath = prefs;
			PlayerPrefs.Reload ();
			PlayerPrefs.DeleteAll ();
			Settings ();
			lock (GameServer.Server.Posts) GameServer.Server.Posts.Clear ();
			if (setup != null) setup ();
			Host.Output = line => Log.AppendLine (line);
			game.Start (level, opened);
		}

		/// <summary>Runs with a setting of the stand-in device (ANDROID_DISPLAY, ANDROID_PACKAGES), then clears it.</summary>
		public static void With (string variable, string value, Action run)
		{
			try {
				Environment.SetEnvironmentVariable (variable, value);
				run ();
			} finally {
				Environment.SetEnvironmentVariable (variable, null);
			}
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
