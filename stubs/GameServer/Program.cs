// Stand-in for the game's server: answers the paths the scripts call. The settings XML comes from
// a plain file beside it; posted logs are printed and kept; the tweet text is made from the score.
// Reached through http_proxy, it answers absolute-form requests by their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GameServer
{
	public static class Server
	{
		/// <summary>Each posted form, with its path.</summary>
		public static readonly List<KeyValuePair<string, Dictionary<string, string>>> Posts = new List<KeyValuePair<string, Dictionary<string, string>>> ();
		public static string SettingsFile = Path.Combine (AppContext.BaseDirectory, "settings.xml");

		public static void Main (string[] args) { Build (args).Run (); }

		public static WebApplication Build (string[] args)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder (args);
			builder.Logging.ClearProviders ();
			WebApplication app = builder.Build ();
			app.MapGet ("/prison/initprison.php", () => Results.Text (File.ReadAllText (SettingsFile), "text/xml"));
			app.MapPost ("/prison/clear_update.php", (HttpRequest r) => Keep (r));
			app.MapPost ("/prison/hint_update.php", (HttpRequest r) => Keep (r));
			app.MapPost ("/prison/twitter/str_a.php", (HttpRequest r) => "I escaped from prison " + r.Form ["point"] + " times! Can you get out?");
			return app;
		}

		static string Keep (HttpRequest request)
		{
			Dictionary<string, string> form = request.Form.ToDictionary (f => f.Key, f => f.Value.ToString ());
			lock (Posts) Posts.Add (new KeyValuePair<string, Dictionary<string, string>> (request.Path, form));
			Console.WriteLine ("[server] " + request.Path + " " + string.Join ("&", form.Select (f => f.Key + "=" + f.Value)));
			return "ok";
		}
	}
}
