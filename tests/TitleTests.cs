/*
 * Opens the title scene and checks the settings download into PlayerPrefs and the defaults and log
 * post written at start. It also checks the ad views and their timing, the title effects, and the
 * move to stage select and back. The server answers with the XML that Play.Settings writes, so a
 * test changes the settings inside the setup action, before the scene starts and fetches them.
 */
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TitleTests
	{
		[Fact]
		public void SettingsAreStoredAndABadNumberKeepsTheStoredOne ()
		{
			Play p = new Play ("Title", () => {
				// A non-numeric nendorate keeps the stored 7, while the other fields are copied
				// over and version is set to 103.
				Play.Settings (nendorate: "many", wallmode: "2");
				PlayerPrefs.SetInt ("nendRate", 7);
			});
			Assert.Equal (7, PlayerPrefs.GetInt ("nendRate"));
			Assert.Equal (4, PlayerPrefs.GetInt ("imobileRate"));
			Assert.Equal (2, PlayerPrefs.GetInt ("WallMode"));
			Assert.Equal (12.5f, PlayerPrefs.GetFloat ("toolPos"));
			Assert.Equal ("com.example.other", PlayerPrefs.GetString ("actadPackage"));
			Assert.Equal ("103", PlayerPrefs.GetString ("version"));
			// Backdating getSettingXmlTime by two minutes and then pausing makes the scene fetch
			// the settings again, so WallMode takes the new 0.
			Play.Settings (wallmode: "0");
			PlayerPrefs.SetString ("getSettingXmlTime", System.DateTime.Now.AddMinutes (-2).ToString ());
			p.Do ("pause");
			Assert.Equal (0, PlayerPrefs.GetInt ("WallMode"));
			p.NoErrors ();
		}

		[Fact]
		public void WithNoServerNothingIsStoredAndTheErrorIsLogged ()
		{
			IWebProxy server = HttpClient.DefaultProxy;
			// Through an unreachable proxy nothing is stored, and exactly one error, containing
			// Exception, is logged. The finally restores the proxy for the later tests.
			HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:9");
			try {
				Play p = new Play ("Title");
				Assert.False (PlayerPrefs.HasKey ("nendRate"));
				Assert.Single (UnityEngine.Host.Errors);
				p.NoErrors ("Exception");
			} finally {
				HttpClient.DefaultProxy = server;
			}
		}

		[Fact]
		public void StartWritesDefaultsOnlyWhenMissingAndPostsTheLog ()
		{
			// At start the scene writes MyScore 0 and os 1, and within 0.5 s it posts the stored
			// myHash to clear_update.php.
			new Play ("Title", () => PlayerPrefs.SetInt ("myHash", 123456789)).Do ("wait 0.5");
			Assert.Equal (0, PlayerPrefs.GetInt ("MyScore"));
			Assert.Equal (1, PlayerPrefs.GetInt ("os"));
			Assert.Equal ("123456789", Play.Posts ("/prison/clear_update.php") [0] ["myHash"]);

			// A stored MyScore is kept, and with no myHash stored one is made within the asserted
			// range.
			new Play ("Title", () => PlayerPrefs.SetInt ("MyScore", 4));
			Assert.Equal (4, PlayerPrefs.GetInt ("MyScore"));
			Assert.InRange (PlayerPrefs.GetInt ("myHash"), 111111111, 999999998);
		}

		[Fact]
		public void TheInstallCheckWindowClosesOnlyAfterTwoSeconds ()
		{
			// An actadrate of 10 shows the install-check view, and a tap before 2 s leaves it
			// open. The bottom banner is never created while the view is up.
			Play p = new Play ("Title", () => Play.Settings (actadrate: "10")).Do ("wait 0.4");
			Assert.Contains ("ad visible http://ads.example/prison/adview.php", p.Show ("webViewObjectAdView"));
			Assert.DoesNotContain ("webViewObjectBottom", p.Log.ToString ());
			p.Do ("tap AdView");
			Assert.Contains ("visible", p.Show ("webViewObjectAdView"));
			p.Do ("wait 2", "tap AdView");
			Assert.Contains ("ad hidden", p.Show ("webViewObjectAdView"));
			Assert.Contains ("ad visible", p.Show ("AdNendIcon"));
			p.NoErrors ();
			// When the listed package is already installed, the view is not created and the reason
			// is logged.
			Play.With ("ANDROID_PACKAGES", "com.example.other", () => {
				p = new Play ("Title", () => Play.Settings (actadrate: "10")).Do ("wait 0.4");
				Assert.Equal ("webViewObjectAdView: none", p.Show ("webViewObjectAdView"));
				Assert.Contains ("already installed", p.Log.ToString ());
			});
		}

		[Fact]
		public void WithAdsTheBannersShowAndTheBottomOneTwoSecondsLater ()
		{
			Play p = new Play ("Title").Do ("wait 0.4");
			Assert.Contains ("ad visible http://ads.example/ap_bana/escape_bana_a.php", p.Show ("webViewObjectEscapeBaner"));
			// The bottom banner starts hidden and shows 2 s later. With adenable 0 it is never
			// created.
			Assert.Contains ("ad hidden http://ads.example/prison/footer.php", p.Show ("webViewObjectBottom"));
			Assert.Contains ("ad visible", p.Show ("AdNendIcon"));
			p.Do ("wait 2");
			Assert.Contains ("ad visible", p.Show ("webViewObjectBottom"));

			p = new Play ("Title", () => Play.Settings (adenable: "0")).Do ("wait 0.4");
			Assert.Equal ("webViewObjectBottom: none", p.Show ("webViewObjectBottom"));
			p.NoErrors ();
		}

		[Fact]
		public void TheTitleEffectsRun ()
		{
			Play p = new Play ("Title").Do ("wait 3");
			Assert.Contains ("(0.0, 0.0, 45.0)", Host.Objects.Find (o => o.name == "Gradiant").transform.eulerAngles.ToString ());
			float x = GameObject.Find ("Thunder").transform.localPosition.x;
			Assert.InRange (x, -200, 200);
			Assert.NotEqual (320, x);
			Assert.True (GameObject.Find ("StageSprite").GetComponent<tk2dSprite> ().color.a < 1);
			Assert.NotEqual (0, GameObject.Find ("Light").transform.localEulerAngles.z);
			p.NoErrors ();
		}

		[Fact]
		public void TheStartButtonGoesToStageSelectAfterASecondAndBack ()
		{
			// Stageselect is still on Title at 0.9 s and has loaded StageSelect by 1.1 s.
			// StartTitle returns within 1.1 s.
			Play p = new Play ("Title").Do ("send StageBtn Stageselect", "wait 0.9");
			Assert.Equal ("Title", Application.loadedLevelName);
			p.Do ("wait 0.2");
			Assert.Equal ("StageSelect", Application.loadedLevelName);
			p.Do ("send Btn_title StartTitle", "wait 1.1");
			Assert.Equal ("Title", Application.loadedLevelName);
			p.NoErrors ();
		}
	}
}
