/*
 * Opens the stage-select scene with a chosen MyScore and checks which stage buttons, locks and
 * clear marks it shows. It also checks how its pages slide, how the bars follow the screen height,
 * and how the in-stage menu, home buttons and hint view behave. Select sets only MyScore, inside
 * Play's setup, so it is in PlayerPrefs before the scene reads it.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StageSelectAndMenuTests
	{
		static Play Select (int myScore) { return new Play ("StageSelect", () => PlayerPrefs.SetInt ("MyScore", myScore)); }

		[Fact]
		public void ButtonsLocksAndMarksFollowTheScore ()
		{
			// With a score of 3, buttons up to stage 4 take taps and stage 5 is locked. Clear
			// marks stop at stage 3.
			Play p = Select (3);
			Assert.Contains ("collider on", p.Show ("SelectKoma4"));
			Assert.Contains ("collider off", p.Show ("SelectKoma5"));
			Assert.Contains ("inactive", p.Show ("StageLock4"));
			Assert.Contains ("StageLock5: active", p.Show ("StageLock5"));
			Assert.Contains ("ClearText3: active", p.Show ("ClearText3"));
			Assert.Contains ("inactive", p.Show ("ClearText4"));
			p.NoErrors ();

			p = Select (10);
			Assert.Contains ("collider on", p.Show ("SelectKoma10"));
			Assert.Contains ("ClearText10: active", p.Show ("ClearText10"));
			Assert.Contains ("inactive", p.Show ("StageLock10"));
			p.NoErrors ();

			// A score past the last button, 12, still opens button 10 and marks stages 1 to 10
			// without an error.
			p = Select (12);
			Assert.Contains ("collider on", p.Show ("SelectKoma10"));
			Assert.Contains ("ClearText1: active", p.Show ("ClearText1"));
			Assert.Contains ("ClearText10: active", p.Show ("ClearText10"));
			p.NoErrors ();
		}

		[Fact]
		public void PagesSlideWithinFiveAndTheArrowsHideAtTheEnds ()
		{
			// The pages are 640 wide: two NextView calls, even 0.1 s apart, reach x -1280.
			Play p = Select (0).Do ("send SelectViewBtnMaster NextView", "wait 0.1", "send SelectViewBtnMaster NextView", "wait 0.3");
			Assert.Contains ("(-1280.0, 0.0, 0.0)", p.Show ("Stage"));
			// Five more calls stop at x -2560, the fifth page, where the next arrow hides. Five
			// PrevView calls then return to 0.
			for (int i = 0; i < 5; i++) p.Do ("send SelectViewBtnMaster NextView", "wait 0.3");
			Assert.Contains ("(-2560.0, 0.0, 0.0)", p.Show ("Stage"));
			Assert.Contains ("inactive", p.Show ("NextArrow"));
			Assert.Contains ("PrevArrow: active", p.Show ("PrevArrow"));
			for (int i = 0; i < 5; i++) p.Do ("send SelectViewBtnMaster PrevView", "wait 0.3");
			Assert.Contains ("(0.0, 0.0, 0.0)", p.Show ("Stage"));
			Assert.Contains ("inactive", p.Show ("PrevArrow"));
			Assert.Contains ("NextArrow: active", p.Show ("NextArrow"));
			// These bar positions are those of the default 960-high screen.
			Assert.Contains ("Topbar: active at (0.0, 960.0, -10.0)", p.Show ("Topbar"));
			Assert.Contains ("SelectViewTopbar: active at (338.0, 890.0, -10.0)", p.Show ("SelectViewTopbar"));
			p.NoErrors ();
		}

		[Fact]
		public void OnATallScreenTheBarsFollowItsHeight ()
		{
			// With a 1136-high display, Topbar moves to y 1136 and SelectViewTopbar moves from 890
			// to 981. With clears the variable afterwards, even when an assert fails.
			Play.With ("ANDROID_DISPLAY", "640x1136@320", () => {
				Play p = Select (0);
				Assert.Contains ("SelectViewTopbar: active at (338.0, 981.0, -10.0)", p.Show ("SelectViewTopbar"));
				Assert.Contains ("Topbar: active at (0.0, 1136.0, -10.0)", p.Show ("Topbar"));
				p.NoErrors ();
			});
		}

		[Fact]
		public void AStageButtonLoadsThatStage ()
		{
			// A score of 1 opens stage 2's button, and its click loads scene 2st.
			Select (1).Do ("send SelectKoma2 BtnClick").NoErrors ();
			Assert.Equal ("2st", Application.loadedLevelName);
		}

		[Fact]
		public void TheMenuOpensAfterThirteenSecondsHidesTheAdsAndLeaves ()
		{
			// A tap in the first 13 s leaves the menu closed. After the wait a tap opens it, turns
			// MenuBar to 0 degrees, hides the web icon and shows the big banner.
			Play p = new Play ("1st", () => PlayerPrefs.SetInt ("adEnable", 3)).Do ("tap MenuBarManager");
			Assert.Contains ("MenuBg: inactive", p.Show ("MenuBg"));
			p.Do ("wait 13", "tap MenuBarManager", "wait 0.2");
			Assert.Contains ("MenuBg: active", p.Show ("MenuBg"));
			Assert.Equal (0, GameObject.Find ("MenuBar").transform.eulerAngles.z, 1);
			Assert.Contains ("ad hidden", p.Show ("webViewObjectIcon"));
			Assert.Contains ("ad visible", p.Show ("AdNendBigBanner"));
			p.Do ("tap MenuBarManager", "wait 0.2");
			Assert.Contains ("MenuBg: inactive", p.Show ("MenuBg"));
			Assert.Equal (90, GameObject.Find ("MenuBar").transform.eulerAngles.z, 1);
			Assert.Contains ("ad visible", p.Show ("webViewObjectIcon"));
			// HomeBtnGo is not yet done at 0.9 s but reaches Title by 1.1 s, and Master no longer
			// exists there.
			p.Do ("send MenuBtn HomeBtnGo", "wait 0.9");
			Assert.Equal ("1st", Application.loadedLevelName);
			p.Do ("wait 0.2");
			Assert.Equal ("Title", Application.loadedLevelName);
			Assert.Null (GameObject.Find ("Master"));
			p.NoErrors ();
			new Play ("2st").Do ("send MenuBtn Gohomesean").NoErrors ();
			Assert.Equal ("Title", Application.loadedLevelName);
		}

		[Fact]
		public void TheHintOpensLocksTheMenuPostsAndClosesToTheWall ()
		{
			// HintView opens the hint page, turns off the home and menu colliders and posts the
			// stored myHash to hint_update.php.
			Play p = new Play ("1st", () => PlayerPrefs.SetInt ("myHash", 42)).Do ("send AdWebViewMenu HintView", "wait 1");
			Assert.Contains ("ad visible http://game-server.example/prison/hint_android.php?os=1&aid=10052&stage=men1", p.Show ("webViewObjectMenu"));
			Assert.Contains ("collider off", p.Show ("HomeBtn"));
			Assert.Contains ("collider off", p.Show ("MenuBtn"));
			Assert.Contains ("HintCloseBtn: active at (640.0, 960.0", p.Show ("HintCloseBtn"));
			Assert.Equal ("42", Play.Posts ("/prison/hint_update.php") [0] ["myHash"]);
			// A second HintView removes the view, turns SelectBtn's collider on and shows the wall
			// ad.
			p.Do ("send AdWebViewMenu HintView", "wait 1");
			Assert.Equal ("webViewObjectMenu: none", p.Show ("webViewObjectMenu"));
			Assert.Contains ("collider on", p.Show ("SelectBtn"));
			Assert.Contains ("ad visible", p.Show ("AdsImobileWall"));
			p.NoErrors ();
		}
	}
}
