/*
 * Checks what happens after stage one is cleared: the message, the close button that only works
 * after a delay, the big banner window, and the move to stage two or to stage select. It also
 * checks the result scene, which counts the collected girls, posts that count, shows the escape
 * banner and builds the tweet from the server's text. The stage one scene counts girls the same
 * way the result scene does.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BetweenStagesTests
	{
		static Play ClearStageOne ()
		{
			// This picks up and uses item 1, moves the door twice, taps the clear object and waits
			// 2 seconds. With adEnable 1 the banner window is part of what follows.
			return new Play ("1st", () => PlayerPrefs.SetInt ("adEnable", 1)).Do ("send ItemManager ItemGet 1", "send ItemManager UseItem 1",
				"send Door DoorMove", "send Door DoorMove", "tap ClearObj", "wait 2");
		}

		[Fact]
		public void AfterAStageTheMessageShowsAndATapGoesToTheNext ()
		{
			Play p = ClearStageOne ();
			Assert.Contains ("sprite Message_1", p.Show ("Message"));
			p.Do ("tap CloseBtn");
			// The first tap on the close button comes too early and is turned away, which shows in
			// the log. After 3 more seconds its collider is on.
			Assert.Contains ("takes no tap", p.Log.ToString ());
			p.Do ("wait 3");
			Assert.Contains ("collider on", p.Show ("CloseBtn"));
			Assert.Contains ("AdWindowBg: active at (320.0, 480.0, -300.0)", p.Show ("AdWindowBg"));
			Assert.Contains ("ad visible", p.Show ("AdNendBigBanner"));
			p.Do ("tap SSBigBanner");
			Assert.Contains ("ad hidden", p.Show ("AdNendBigBanner"));
			// A tap on the banner hides it and moves the window to x -658, left of the 0 to 640
			// screen.
			Assert.Contains ("(-658.0, 425.0, -12.0)", p.Show ("AdWindowBg"));
			p.Do ("tap NendViewWaku");
			Assert.Equal ("2st", Application.loadedLevelName);
			Assert.Equal (2, GameObject.Find ("StageManager").GetComponent<StageManager> ().StageNo);
			// After moving to stage two, exactly one Master object exists.
			Assert.Single (Host.Objects.FindAll (o => o.name == "Master"));
			p.NoErrors ();
		}

		[Fact]
		public void StageSelectFromBetweenStages ()
		{
			ClearStageOne ().Do ("send NendViewWaku StageSelect").NoErrors ();
			Assert.Equal ("StageSelect", Application.loadedLevelName);
		}

		/// <summary>Girls 0 to 9 collected and counted, as a stage's start saves them.</summary>
		static void TenGirls ()
		{
			for (int i = 0; i < 10; i++) PlayerPrefs.SetInt ("Girl" + i, 1);
			PlayerPrefs.SetInt ("GetItemCnt", 10);
		}

		[Fact]
		public void TheResultCountsTheGirlsShowsTheBannerAndPosts ()
		{
			Play p = new Play ("result", () => {
				PlayerPrefs.SetInt ("adEnable", 1);
				PlayerPrefs.SetInt ("Girl0", 1);
				PlayerPrefs.SetInt ("Girl14", 1);
				PlayerPrefs.SetInt ("Girl7", 2);
			}).Do ("wait 0.5");
			// Only girls stored as 1 are counted: Girl0 and Girl14 count, Girl7 stored as 2 does
			// not, so the count is 2.
			Assert.Equal (2, PlayerPrefs.GetInt ("GetItemCnt"));
			Assert.Contains ("ad visible", p.Show ("webViewObjectEscapeBaner"));
			Assert.Equal ("2", Play.Posts ("/prison/clear_update.php") [0] ["getitemcount"]);
			p.NoErrors ();

			// With all ten counted, the result marks further girls (Girl12 among them) and the
			// count rises to 15.
			new Play ("result", TenGirls).Do ("wait 0.5").NoErrors ();
			Assert.Equal (1, PlayerPrefs.GetInt ("Girl12"));
			Assert.Equal (15, PlayerPrefs.GetInt ("GetItemCnt"));
		}

		[Fact]
		public void AStageCountsTheGirlsAsTheResultDoes ()
		{
			new Play ("1st", () => { PlayerPrefs.SetInt ("Girl2", 1); PlayerPrefs.SetInt ("Girl9", 1); }).NoErrors ();
			Assert.Equal (2, PlayerPrefs.GetInt ("GetItemCnt"));
			new Play ("1st", TenGirls).NoErrors ();
			Assert.Equal (1, PlayerPrefs.GetInt ("Girl14"));
		}

		[Fact]
		public void TheTweetCarriesTheServersTextEscaped ()
		{
			// The server's tweet text for a score of 7 is URL-encoded with WebUtility.UrlEncode.
			// Spaces become + and "?" becomes %3F, while "!" is left as it is.
			Play p = new Play ("result", () => PlayerPrefs.SetInt ("MyScore", 7)).Do ("send TwitterBtn SendTwitterBtn");
			Assert.Contains ("[open url] https://twitter.com/intent/tweet?&text=I+escaped+from+prison+7+times!+Can+you+get+out%3F", p.Log.ToString ());
			p.NoErrors ();
		}
	}
}
