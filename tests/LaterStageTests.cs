/*
 * Plays stages five to ten from start to exit by sending the messages a player's taps would send,
 * and asserts the sprites, colliders and active flags that mark each puzzle step. Wrong codes and
 * tilt patterns are tried before the right ones. Stage ten is played to both endings: the bad end
 * leads to the result with score 10, and the good end, which needs all four secret items, leads to
 * GoodEnd with score 11. Code and Leaves come from StageTests through the static import.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.StageTests;

namespace Tests
{
	public class LaterStageTests
	{
		static string[] Tilts (string swings)
		{
			// Each swing becomes a tilt followed by a return to level, so "RL" gives "tilt 1 0 0",
			// "tilt 0 0 0", "tilt -1 0 0", "tilt 0 0 0". Any letter other than R counts as a left
			// swing.
			return swings.SelectMany (s => new[] { s == 'R' ? "tilt 1 0 0" : "tilt -1 0 0", "tilt 0 0 0" }).ToArray ();
		}

		static string[] Repeat (string line, int times) { return Enumerable.Repeat (line, times).ToArray (); }

		[Fact]
		public void StageFiveByTheMemosTheToiletAndTheFilm ()
		{
			Play p = new Play ("5st").Do ("send ItemManager ItemGet 2", "send ItemManager ItemGet 5", "send ItemManager UseItem 1", "send ItemManager UseItem 2");
			Assert.Equal (new Vector3 (320, 480, -70), GameObject.Find ("MemoRLUp").transform.position);
			Assert.Contains ("Item1: active", p.Show ("Item1"));
			p.Do ("send ItemManager ItemGet 1", "wait 1.1", "send ItemManager UseItem 1", "send Manager Toiletwash", "wait 3.9");
			Assert.Contains ("Item3: inactive", p.Show ("Item3"));
			p.Do ("wait 0.3", "send ItemManager ItemGet 3");
			// Here the film lands in the second slot. In AThirdItemTakesTheThirdSlot two items are
			// held and none is used, so it lands in the third.
			Assert.Contains ("sprite film_ss", p.Show ("ItemSlot2"));
			p.Do ("send Door DoorMove").Do (Code ("4295"));
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			// After a wrong code the test waits 0.5 seconds before entering the next one. The same
			// wait appears after the other wrong codes below.
			p.Do ("wait 0.5").Do (Code ("4296"));
			Leaves (p, 5);
			p.NoErrors ();
		}

		[Fact]
		public void AThirdItemTakesTheThirdSlot ()
		{
			Play p = new Play ("5st").Do ("send ItemManager ItemGet 2", "send ItemManager ItemGet 5", "send Manager Toiletwash", "wait 4.2", "send ItemManager ItemGet 3");
			Assert.Contains ("sprite film_ss", p.Show ("ItemSlot3"));
			Assert.DoesNotContain ("hidden", p.Show ("ItemSlot3"));
			p.NoErrors ();
		}

		[Fact]
		public void StageSixByTheSandglassThePlaneAndTheMetronome ()
		{
			Play p = new Play ("6st").Do ("send Manager UpScreen NewsPaperUp", "send BtnManager BackBtnOnMouseDown NewsPaperUp", "send BtnManager MoveBtn");
			Assert.Contains ("KanshuObject: active", p.Show ("KanshuObject"));
			p.Do ("send Manager UpScreen KanshuUp", "send ItemManager ItemGet 1", "send BtnManager BackBtnOnMouseDown KanshuUp", "send ItemManager UseItem 1", "tilt 0 1 0", "wait 7");
			Assert.Contains ("main_window_noon", p.Show ("Window1"));
			p.Do ("send ItemManager UseItem 1", "send Manager UpScreen WindowUp", "wait 2.6");
			// This checks the plane's local position, not its world position, 2.6 seconds after
			// the window is opened.
			Assert.Equal (new Vector3 (360, 0, 0.5f), GameObject.Find ("Plane").transform.localPosition);
			p.Do ("send BtnManager BackBtnOnMouseDown WindowUp", "send Door DoorMove").Do (Tilts ("RLLLRR"));
			// RLLLRR fails at the last swing and RLLLRL opens the rock, so the order of swings is
			// what matters.
			Assert.Contains ("metronome_rock_error", p.Show ("MetronomeRock"));
			Assert.Contains ("metronome_btn_off", p.Show ("MetronomeRight1"));
			p.Do (Tilts ("RLLLRL"));
			Assert.Contains ("metronome_rock_open", p.Show ("MetronomeRock"));
			p.Do ("send BtnManager BackBtnOnMouseDown MetronomeUp");
			Leaves (p, 6);
			p.NoErrors ();

			// Opening the guard view without the newspaper and move-button steps leaves Item1
			// inactive.
			p = new Play ("6st").Do ("send Manager UpScreen WindowUp", "send BtnManager BackBtnOnMouseDown WindowUp", "send Manager UpScreen KanshuUp");
			Assert.Contains ("Item1: inactive", p.Show ("Item1"));
		}

		[Fact]
		public void StageSevenByTheCracksTheMirrorAndTwoCodes ()
		{
			// After five cracks, using item 1 shows the cracked mirror, switches the outside
			// collider on and switches the prisoner's off.
			Play p = new Play ("7st").Do (Repeat ("send Manager Crack", 5)).Do ("send ItemManager ItemGet 1", "send ItemManager UseItem 1");
			Assert.Contains ("mirror_crack_up", p.Show ("MirrorUp"));
			Assert.Contains ("collider on", p.Show ("OutSide"));
			Assert.Contains ("collider off", p.Show ("Prisoner"));
			p.Do ("send ItemManager UseItem 1", "send Door DoorMove").Do (Code ("1243"));
			Assert.Contains ("tenkey_lamp_off", p.Show ("Lamp1"));
			// The first code, 1234, lights only the first lamp and the door stays closed. The
			// second code, 5678, lights the second lamp.
			p.Do ("wait 0.5").Do (Code ("1234")).Do ("wait 0.5");
			Assert.Contains ("tenkey_lamp_on", p.Show ("Lamp1"));
			Assert.Contains ("main_door_close", p.Show ("Door"));
			p.Do (Code ("5678"));
			Assert.Contains ("tenkey_lamp_on", p.Show ("Lamp2"));
			Leaves (p, 7);
			p.NoErrors ();

			// A second code of 1034 shares a 1, a 3 and a 4 with the first and has a 0: either order opens.
			Action secondCode = () => GameObject.Find ("Manager").GetComponent<datsugoku.men7.Manager> ().ClearCheckCnt2 = new[] { 4, 3, 0, 1 };
			// The third argument to Play runs the secondCode action, which replaces the second
			// code's digits.
			p = new Play ("7st", null, secondCode).Do ("send Door DoorMove").Do (Code ("1034"));
			Assert.Contains ("tenkey_lamp_on", p.Show ("Lamp2"));
			p = new Play ("7st", null, secondCode).Do ("send Door DoorMove").Do (Code ("1234")).Do ("wait 0.5").Do (Code ("1034"));
			Assert.Contains ("tenkey_lamp_on", p.Show ("Lamp2"));
			p.NoErrors ();
		}

		[Fact]
		public void StageEightByTodaysDate ()
		{
			DateTime today = DateTime.Now;
			// Yesterday's date, written as yyyyMMdd, is refused.
			Play p = new Play ("8st").Do ("send Door DoorMove").Do (Code (today.AddDays (-1).ToString ("yyyyMMdd")));
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			// The accepted code joins the year, month and day without zero padding. For
			// single-digit months or days it is therefore shorter than the eight-digit form
			// refused above.
			p.Do ("wait 0.5").Do (Code (today.Year + "" + today.Month + today.Day));
			Leaves (p, 8);
			p.NoErrors ();
		}

		[Fact]
		public void StageNineByTheCoinTheScrewsTheMemoAndThePrisoner ()
		{
			Play p = new Play ("9st").Do ("send Manager GoAway", "wait 2.1", "send Manager UpScreen CoinUp", "send Manager CoinGet", "send Manager UpScreen RackUp", "tilt 0 0 1", "tilt 0 0 0");
			Assert.Contains ("calendar_up_2", p.Show ("Calender"));
			p.Do ("send BtnManager BackBtnOnMouseDown RackUp", "send Manager UpScreen MirrorUp", "send ItemManager UseItem 1",
				"send Manager TapScrew 1", "send Manager TapScrew 2", "send Manager TapScrew 3", "send Manager TapScrew 4", "wait 2.5");
			Assert.Contains ("collider on", p.Show ("Mirror"));
			p.Do ("send Manager MirrorOut", "wait 1.1", "send Manager MemoGet", "send ItemManager UseItem 2", "send ItemManager UseItem 2", "send ItemManager UseItem 1",
				"send Manager UpScreen PrisonerUp", "send Manager PrisonerTalk");
			Assert.Contains ("collider on", p.Show ("GunPowder"));
			p.Do ("send Manager GunPowderGet", "send BtnManager BackBtnOnMouseDown PrisonerUp", "send Door DoorMove").Do (Code ("5802"));
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			p.Do ("wait 0.5").Do (Code ("5820"));
			Leaves (p, 9);
			// Leaving stage nine stores the fourth secret item.
			Assert.Equal (1, PlayerPrefs.GetInt ("SecretItemNum4"));
			p.NoErrors ();
		}

		/// <summary>
		/// Lock keys 3, 7, 1, 12, 5 and 9 followed by Go open the bad-end door.
		/// </summary>
		static readonly string[] BadEndCode = { "send Manager LockKeyBtnOnMouseDown 3", "send Manager LockKeyBtnOnMouseDown 7", "send Manager LockKeyBtnOnMouseDown 1",
			"send Manager LockKeyBtnOnMouseDown 12", "send Manager LockKeyBtnOnMouseDown 5", "send Manager LockKeyBtnOnMouseDown 9", "wait 0.2", "send Manager st10GoBtnOnMouseDown", "wait 0.2" };

		static Play StageTenToTheGuard (bool allSecretItems)
		{
			// The setup callback stores secret items 1 to 3, or 1 to 4 when allSecretItems is
			// true, before the door and both lock codes are entered. The second code is keys 16,
			// 2, 8, 4, 10 and 6.
			return new Play ("10st", () => { for (int i = 1; i <= (allSecretItems ? 4 : 3); i++) PlayerPrefs.SetInt ("SecretItemNum" + i, 1); })
				.Do ("send Door DoorMove").Do (BadEndCode).Do ("send Manager UpScreen TalkUp", "send BtnManager BackBtnOnMouseDown TalkUp", "send Manager UpScreen st10KeyLock",
					"send Manager LockKeyBtnOnMouseDown 16", "send Manager LockKeyBtnOnMouseDown 2", "send Manager LockKeyBtnOnMouseDown 8", "send Manager LockKeyBtnOnMouseDown 4",
					"send Manager LockKeyBtnOnMouseDown 10", "send Manager LockKeyBtnOnMouseDown 6", "wait 0.2", "send Manager st10GoBtnOnMouseDown", "wait 0.2",
					"send BtnManager BackBtnOnMouseDown st10KeyLock", "send Manager UpScreen TalkUp");
		}

		[Fact]
		public void StageTenBadEndGoesToTheResult ()
		{
			// A single key and Go gives the input error. Clear then empties the input before the
			// bad-end code is entered.
			Play p = new Play ("10st").Do ("send Door DoorMove", "send Manager LockKeyBtnOnMouseDown 3", "send Manager st10GoBtnOnMouseDown", "wait 0.2");
			Assert.Contains ("number_input_error", p.Show ("st10NumberInput"));
			p.Do ("wait 0.5", "send Manager Clear", "wait 0.2").Do (BadEndCode);
			Assert.Contains ("number_input_open_2", p.Show ("st10NumberInput"));
			Assert.Contains ("main_door_open", p.Show ("Door"));
			p.Do ("send BtnManager BackBtnOnMouseDown st10KeyLock", "tap ClearObj", "wait 2.5");
			// The bad end stores stage 10 and a score of 10, then goes to the result scene.
			Assert.Equal (10, PlayerPrefs.GetInt ("StageNo"));
			Assert.Equal (10, PlayerPrefs.GetInt ("MyScore"));
			Assert.Equal ("result", Application.loadedLevelName);
			p.NoErrors ();
		}

		[Fact]
		public void WithoutTheFourSecretItemsTheGuardOnlyTalks ()
		{
			Play p = StageTenToTheGuard (false);
			Assert.Contains ("Talk_Bad", p.Show ("TalkSprite"));
			// With only three secret items the guard gives Talk_Bad and the detonator stays
			// inactive.
			Assert.Contains ("Detonator: inactive", p.Show ("Detonator"));
			p.NoErrors ();
		}

		[Fact]
		public void StageTenGoodEndMakesTheBombAndBlowsTheWall ()
		{
			Play p = StageTenToTheGuard (true);
			Assert.Contains ("Talk_good", p.Show ("TalkSprite"));
			p.Do ("send EscapeManager DetonatorOn", "send BtnManager BackBtnOnMouseDown TalkUp", "send ItemManager ItemGet 1", "send ItemManager UseItem 1", "send Manager CalenderOff");
			// The wall is struck five times, with indices 1 to 5, before the secret box is opened.
			for (int i = 1; i <= 5; i++) p.Do ("send Manager WallAttack " + i);
			p.Do ("send Manager UpScreen SecretBoxUp", "wait 3.2");
			Assert.Contains ("Item2: active", p.Show ("Item2"));
			p.Do ("send BtnManager BackBtnOnMouseDown SecretBoxUp", "send ItemManager ItemGet 2", "send ItemManager UseItem 1", "send Manager UpScreen UseBombUp",
				"send Manager BombKeyCheck 1", "send Manager BombSet", "wait 0.1");
			// A bomb set with only one key press shows the timer error.
			Assert.DoesNotContain ("hidden", p.Show ("TimerError"));
			// The accepted entry is key 1 twice, key 2 five times, key 3 once, key 5 four times
			// and key 6 twice. The green lamp lights 9 seconds after the bomb is set, and the hole
			// appears 5 seconds after that.
			p.Do ("wait 0.5").Do (Repeat ("send Manager BombKeyCheck 1", 2)).Do (Repeat ("send Manager BombKeyCheck 2", 5)).Do ("send Manager BombKeyCheck 3")
				.Do (Repeat ("send Manager BombKeyCheck 5", 4)).Do (Repeat ("send Manager BombKeyCheck 6", 2)).Do ("send Manager BombSet", "wait 9");
			Assert.Contains ("lamp_on_green", p.Show ("CheckLamp"));
			p.Do ("wait 5");
			Assert.Contains ("BomAfterHole: active", p.Show ("BomAfterHole"));
			p.Do ("send Manager MoveGoodEnd");
			// The good end raises the score to 11, one more than the bad end.
			Assert.Equal (11, PlayerPrefs.GetInt ("MyScore"));
			Assert.Equal ("GoodEnd", Application.loadedLevelName);
			p.NoErrors ();
		}
	}
}
