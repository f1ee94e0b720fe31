using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class AdsTests
	{
		/// <summary>
		/// The callback writes the ad prefs that the scene reads. WebDpiRatio and toolPos are fixed
		/// here, so the positions asserted below depend on them as well as on adEnable.
		/// </summary>
		static Play Stage (int adEnable, int webviewModeRate = 1)
		{
			return new Play ("1st", () => {
				PlayerPrefs.SetInt ("adEnable", adEnable);
				PlayerPrefs.SetInt ("webviewModeRate", webviewModeRate);
				PlayerPrefs.SetFloat ("WebDpiRatio", 2);
				PlayerPrefs.SetFloat ("toolPos", 12.5f);
				PlayerPrefs.SetInt ("nendRate", 6);
				PlayerPrefs.SetInt ("imobileRate", 3);
			});
		}

		static Vector3 At (string name) { return GameObject.Find (name).transform.position; }

		[Fact]
		public void TheBarAndTheAdsGoWhereAdEnableSays ()
		{
			Play p = Stage (0);
			// With adEnable 0 the bar sits on the bottom edge and no icon web view is made.
			Assert.Equal (new Vector3 (320, 0, -5), At ("BottomBar"));
			Assert.Equal ("webViewObjectIcon: none", p.Show ("webViewObjectIcon"));
			p.NoErrors ();

			p = Stage (1);
			Assert.Equal (new Vector3 (320, 960, -5), At ("AdViewTop"));
			Assert.Equal (new Vector3 (320, 0, -5), At ("BottomBar"));
			Assert.Contains ("http://ads.example/prison/footer.php?os=android&aid=10052&seanname=play", p.Show ("webViewObject"));
			// Margins are left, top, right, bottom. 640 - 510 - 30 and 960 - 10 - 850 both give
			// 100, so the icon is a 100 by 100 box near the top right.
			Assert.Contains ("ad visible http://ads.example/prison/icon.php margins 510,10,30,850", p.Show ("webViewObjectIcon"));
			p.Do ("send BarManager AdOff");
			Assert.Contains ("ad hidden", p.Show ("webViewObject"));
			p.Do ("send BarManager AdOn");
			Assert.Contains ("ad visible", p.Show ("webViewObject"));
			Assert.Contains ("ad visible", p.Show ("webViewObjectIcon"));
			p.Do ("send BarManager AdWEbViewIconOff");
			Assert.Contains ("ad hidden", p.Show ("AdNendIcon2"));
			Assert.Contains ("ad visible", p.Show ("AdNendBigBanner"));
			p.Do ("send BarManager nendadbannerHide");
			Assert.Contains ("ad hidden", p.Show ("NendAdBannerT"));
			// Once ScreenUpAdOff runs, the bottom banner stays visible but the second nend icon is
			// hidden.
			p.Do ("send BarManager nendadbannerShow", "send BarManager ScreenUpAdOff");
			Assert.Contains ("ad visible", p.Show ("NendAdBannerB"));
			Assert.Contains ("ad hidden", p.Show ("AdNendIcon2"));
			p.NoErrors ();

			p = Stage (2);
			// Mode 2 lifts the bar off the bottom edge so that the bottom ad view fits under it.
			Assert.Equal (new Vector3 (320, 212.5f, -5), At ("BottomBar"));
			Assert.Equal (new Vector3 (320, 0, -5), At ("AdViewBottom"));
			// A top margin of 860 leaves a 100 pixel strip along the bottom edge (960 - 860).
			Assert.Contains ("margins 0,860,0,0", p.Show ("webViewObjectBottom"));
			p.Do ("send BarManager AdOff");
			Assert.Contains ("ad hidden", p.Show ("webViewObjectBottom"));
			p.NoErrors ();

			p = Stage (3);
			Assert.Equal (new Vector3 (320, 960, -5), At ("AdViewTop"));
			Assert.Equal (new Vector3 (320, 0, -5), At ("AdViewBottom"));
			Assert.Equal (new Vector3 (320, 212.5f, -5), At ("BottomBar"));
			p.Do ("send BarManager AdOff");
			Assert.Contains ("ad hidden", p.Show ("webViewObject"));
			Assert.Contains ("ad hidden", p.Show ("webViewObjectBottom"));
			p.Do ("send BarManager AdOn");
			Assert.Contains ("ad visible", p.Show ("webViewObject"));
			Assert.Contains ("ad visible http://ads.example/prison/footer.php", p.Show ("webViewObjectBottom"));
			Assert.Contains ("ad visible", p.Show ("webViewObjectIcon"));
			p.NoErrors ();
		}

		[Fact]
		public void TheFadeStartsTheAdsAgain ()
		{
			Play p = new Play ("2st", () => PlayerPrefs.SetInt ("adEnable", 1)).Do ("send NewFadeIn Adstart");
			// Objects are counted by name across the whole host, so after Adstart two
			// CpcViewObject instances exist.
			Assert.Equal (2, Host.Objects.FindAll (o => o.name == "CpcViewObject").Count);
			p.Do ("send NewFadeIn AdVisibilityOn", "wait 6");
			Assert.Contains ("hidden", p.Show ("NewFadeIn"));
			Assert.Contains ("collider off", p.Show ("Bg"));
			// The log is searched rather than the object's current state, because the assert only
			// needs the view to have been made visible at some point during the wait.
			Assert.Contains ("[CpcViewObject] visible", p.Log.ToString ());
			p.NoErrors ();
		}

		[Fact]
		public void ModeZeroGivesTheCpcViewWithTheStoredRates ()
		{
			Play p = Stage (1, 0);
			// In mode 0 the stored rates 6 and 3 reach CpcViewObject.Init. With adEnable 1 the
			// view starts hidden in a 100 pixel strip at the top, since the bottom margin is 860.
			Assert.Contains ("ad hidden cpc nendRate=6 imobileRate=3 margins 0,0,0,860", p.Show ("CpcViewObject"));
			p.Do ("send BarManager AdOn");
			Assert.Contains ("ad visible cpc", p.Show ("CpcViewObject"));
			p = Stage (2, 0);
			// With adEnable 2 the strip is 200 pixels tall at the bottom (960 - 760).
			Assert.Contains ("cpc nendRate=6 imobileRate=3 margins 0,760,0,0", p.Show ("CpcViewObject"));
			p.NoErrors ();
		}

		[Fact]
		public void TheOtherWebViewsArePlacedFromTheirSprites ()
		{
			Play p = Stage (1).Do ("send AdWebViewMiddle_Game DisplayWebView", "send AdWebViewHeaderGame GameheadebanerDisp", "send AdWebViewIcon iconDestory");
			// A top of 460 and a bottom of 403 leave a band 97 pixels tall across the full width.
			Assert.Contains ("http://ads.example/api/access_check_only_a.php?aid=10040&bkcolor=3b3b3b margins 0,460,0,403", p.Show ("webViewObjectMiddle_Game"));
			Assert.Contains ("http://ads.example/school/gameheader_a.php margins 270,0,270,860", p.Show ("webViewObjectHeaderGame"));
			// iconDestory leaves no icon web view at all.
			Assert.Equal ("webViewObjectIcon: none", p.Show ("webViewObjectIcon"));

			// Title places its views only after a short wait, so the test waits 0.1 seconds before
			// checking.
			p = new Play ("Title").Do ("wait 0.1");
			Assert.Contains ("margins 0,610,0,190", p.Show ("webViewObjectMiddle"));
			Assert.Contains ("http://ads.example/girlschool/footer.php?os=1&aid=10050&seanname=Title", p.Show ("webViewObject"));
			// 640 - 220 - 220 gives a banner 200 pixels wide, centred, from y 0 to 200.
			Assert.Contains ("ad visible http://ads.example/ap_bana/escape_bana_a.php?aid=10052&bkcolor=000000 margins 220,0,220,760", p.Show ("webViewObjectEscapeBaner"));
			p.NoErrors ();
		}

		[Fact]
		public void TheDeviceGivesTheDensityAndTheKind ()
		{
			new Play ("Title");
			// These values come from the default 640x960@320 display. WebDpiRatio 2 is consistent
			// with 320 / 160.
			Assert.Equal (320, PlayerPrefs.GetInt ("Dpi"));
			Assert.Equal (0.5f, PlayerPrefs.GetFloat ("DpiRatio"));
			Assert.Equal (2f, PlayerPrefs.GetFloat ("WebDpiRatio"));
			Assert.Equal ("Mobile", PlayerPrefs.GetString ("Device"));
			// The Display getter reads ANDROID_DISPLAY on every access, so changing the variable
			// changes what the next scene sees. 240 dpi gives 240 / 160 = 1.5, and the larger size
			// is reported as a tablet.
			Play.With ("ANDROID_DISPLAY", "1600x2560@240", () => {
				new Play ("Title").NoErrors ();
				Assert.Equal (1.5f, PlayerPrefs.GetFloat ("WebDpiRatio"));
				Assert.Equal ("Tablet", PlayerPrefs.GetString ("Device"));
			});
		}

		[Fact]
		public void ATouchOnMoreAppOpensTheWallOfTheMode ()
		{
			// Screen point (540, 150) maps one to one into the world, so the touch reaches the
			// collider under it. Wall mode 1 opens the i-mobile wall and mode 2 calls GameFeat
			// through the Android bridge.
			Play p = new Play ("Title", () => Play.Settings (wallmode: "1")).Do ("touch 540 150");
			Assert.Contains ("ad visible", p.Show ("AdsImobileWall"));
			p = new Play ("Title", () => Play.Settings (wallmode: "2")).Do ("touch 540 150");
			Assert.Contains ("[android] jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show", p.Log.ToString ());
			// In mode 0 the first touch does not reach GameFeat, and the second touch, at the
			// screen centre, leaves the wall hidden. The message sent afterwards then does call
			// GameFeat.
			p = new Play ("Title", () => Play.Settings (wallmode: "0")).Do ("touch 540 150", "touch 320 480");
			Assert.Contains ("ad hidden", p.Show ("AdsImobileWall"));
			Assert.DoesNotContain ("GameFeatAppController", p.Log.ToString ());
			p.Do ("send MoreBtnTitle MoreBtnTitleOnMouseDown");
			Assert.Contains ("GameFeatAppController.show", p.Log.ToString ());
			p.NoErrors ();
			Assert.Contains ("[gamefeat] wall", new Play ("StageSelect").Do ("send MoreBtn MoreView").Log.ToString ());
		}

		[Fact]
		public void PushRegistersAndPausesAreCountedAndPosted ()
		{
			// Starting from a stored count of 2, one pause and resume raises it to 3. The stage
			// name and the new count are also posted, exactly once.
			Play p = new Play ("Title", () => PlayerPrefs.SetInt ("pausecount", 2)).Do ("wait 1.1");
			Assert.Contains ("[push] registered com.app.supp.prison", p.Log.ToString ());
			Assert.Contains ("text 'FPS: 29.9", p.Show ("Share"));
			p.Do ("pause", "resume");
			Assert.Equal (3, PlayerPrefs.GetInt ("pausecount"));
			Assert.Equal ("Title", PlayerPrefs.GetString ("pausestage"));
			Assert.Single (Play.Posts ("/prison/clear_update.php").FindAll (f => f.ContainsKey ("pausecount") && f ["pausecount"] == "3"));
			p.NoErrors ();
		}
	}
}
