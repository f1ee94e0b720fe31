/*
 * Drives the stage scenes through Play by sending messages and taps to named objects and letting
 * time pass with waits. The tests then check positions, sprites, colliders, active states,
 * PlayerPrefs and the log. Each new Play resets PlayerPrefs and the server's recorded posts before
 * its scene opens, so a second Play in the same test starts clean. The tests share static state
 * such as PlayerPrefs, Host.Objects and Host.Errors, so they rely on the assembly-wide setting
 * that turns off parallel runs. Each test ends with NoErrors, which fails on any logged error it
 * was not told to expect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>What every stage shares, played in stage 1 (stage 4 for the secret item and the stick).</summary>
	public class RoomTests
	{
		/// <summary>
		/// Searches Host.Objects rather than GameObject.Find and returns the world position, not
		/// the local one. First throws when no object has the name, so a missing object fails the
		/// test here.
		/// </summary>
		static Vector3 At (string name) { return Host.Objects.First (o => o.name == name).transform.position; }

		[Fact]
		public void ViewsSwapTheArrowsFollowAndZoomStopsThem ()
		{
			// One MoveBtn brings StageRight to the centre at x 320 and puts StageLeft 640 further
			// at x 960. It also swaps which arrow is active.
			Play p = new Play ("1st").Do ("send BtnManager MoveBtn");
			Assert.Equal (new Vector3 (320, 480, 0), At ("StageRight"));
			Assert.Equal (new Vector3 (960, 480, 0), At ("StageLeft"));
			Assert.Contains ("inactive", p.Show ("MoveRight"));
			Assert.Contains ("MoveLeft: active", p.Show ("MoveLeft"));
			p.Do ("send BtnManager UpMoveBtn");
			Assert.Equal (new Vector3 (320, 480, 0), At ("StageUpRight"));
			Assert.Contains ("MoveDown: active", p.Show ("MoveDown"));
			// While a close-up is open, MoveBtn must not turn the view: StageUpRight stays at x
			// 320.
			p.Do ("send Manager UpScreen Left_BoardUp", "send BtnManager MoveBtn");
			Assert.Equal (new Vector3 (320, 480, 0), At ("StageUpRight"));
			// Once the close-up is closed, the same MoveBtn turns the view again, so StageUpLeft
			// comes to the centre.
			p.Do ("send BtnManager BackBtnOnMouseDown Left_BoardUp", "send BtnManager MoveBtn");
			Assert.Equal (new Vector3 (320, 480, 0), At ("StageUpLeft"));
			// The direction flip mirrors MoveRight through a scale.x of -1, and false puts it back
			// to 1.
			p.Do ("send BtnManager MoveBtnDirChange true");
			Assert.Equal (-1, GameObject.Find ("MoveRight").GetComponent<tk2dSprite> ().scale.x);
			p.Do ("send BtnManager MoveBtnDirChange false");
			Assert.Equal (1, GameObject.Find ("MoveRight").GetComponent<tk2dSprite> ().scale.x);
			p.NoErrors ();
		}

		[Fact]
		public void ACloseUpComesToTheCentreHidingTheZoomAdAndMenu ()
		{
			// The close-up comes to the screen centre at z -50, in front of the room. Its back
			// button appears, the zoom ad hides and the menu button goes inactive.
			Play p = new Play ("1st").Do ("send Manager UpScreen Left_BoardUp");
			Assert.Equal (new Vector3 (320, 480, -50), At ("Left_BoardUp"));
			Assert.Contains ("Left_BoardUpBack: active at (548.0, 862.0", p.Show ("Left_BoardUpBack"));
			Assert.Contains ("ad hidden", p.Show ("AdNendIcon2"));
			Assert.Contains ("inactive", p.Show ("MenuBtn"));
			p.Do ("send BtnManager BackBtnOnMouseDown Left_BoardUp");
			// Closing sends the close-up back off-screen to x 2000 and brings the ad and the menu
			// back.
			Assert.Equal (new Vector3 (2000, 480, 0), At ("Left_BoardUp"));
			Assert.Contains ("ad visible", p.Show ("AdNendIcon2"));
			Assert.Contains ("MenuBtn: active", p.Show ("MenuBtn"));
			p.Do ("send BtnManager UpScreenCloseBtnMove");
			Assert.Contains ("(570.0, 832.0", p.Show ("UpScreenCloseBtn"));
			Assert.Contains ("ad hidden", p.Show ("AdNendIcon"));
			// The 0.3 s wait lets the close button finish its move back to (600, 60) before the
			// position is read.
			p.Do ("send BtnManager UpScreenCloseBtnOn", "wait 0.3");
			Assert.Contains ("(600.0, 60.0", p.Show ("UpScreenCloseBtn"));
			Assert.Contains ("ad visible", p.Show ("AdNendIcon"));
			p.NoErrors ();
		}

		[Fact]
		public void ClearTakesTheLastDigitAndAWrongLengthIsRefused ()
		{
			// Each digit typed adds one child under KeyLockBody. The 0.2 s wait lets both digits
			// appear.
			Play p = new Play ("1st").Do ("send Manager UpScreen KeyLock", "send BtnManager BtnOnMouseDown 2", "send BtnManager BtnOnMouseDown 3", "wait 0.2");
			Assert.Equal (2, GameObject.Find ("KeyLockBody").transform.childCount);
			p.Do ("send BtnManager Clear", "wait 0.2");
			Assert.Equal (1, GameObject.Find ("KeyLockBody").transform.childCount);
			// After Clear, the first digit remains at local x 110.
			Assert.Equal (110, GameObject.Find ("KeyLockBody").transform.GetChild (0).localPosition.x);
			// Go with too few digits shows the error sprite, plays se_3 and empties the entry. The
			// normal sprite returns only after a further 0.5 s.
			p.Do ("send BtnManager GoBtnOnMouseDown", "wait 0.2");
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			Assert.Contains ("[sound] se_3", p.Log.ToString ());
			Assert.Equal (0, GameObject.Find ("KeyLockBody").transform.childCount);
			p.Do ("wait 0.5");
			Assert.Contains ("number_input_nomal", p.Show ("NumberInput"));
			p.NoErrors ();
		}

		[Fact]
		public void AUsedItemMessagesTheManagerAndLeavesItsSlot ()
		{
			Play p = new Play ("4st").Do ("send ItemManager ItemGet 1");
			Assert.Contains ("sprite stick_up", p.Show ("ItemSlot1"));
			// The stick's untrimmed width is checked with a precision of 1 decimal place.
			Assert.Equal (86, GameObject.Find ("ItemSlot1").GetComponent<tk2dSprite> ().GetUntrimmedBounds ().size.x, 1);
			// Using the stick turns on Item2's collider and lights frame 1.
			p.Do ("send ItemManager UseItem 1");
			Assert.Contains ("collider on", p.Show ("Item2"));
			Assert.Contains ("item_frame_on", p.Show ("ItemFrame1"));
			// After the stick is used, MemoGet puts the memo in slot 1 and changes the vent
			// cover's sprite.
			p.Do ("send Manager MemoGet");
			Assert.Contains ("sprite memo_up", p.Show ("ItemSlot1"));
			Assert.Contains ("tsuukikou_huta", p.Show ("Tsuuukikou_huta"));
			p.Do ("send ItemManager UseItemFrameDisable memo_up");
			Assert.Contains ("item_frame_on", p.Show ("ItemFrame1"));
			p.NoErrors ();
		}

		[Fact]
		public void FramesFollowTheSelectMode ()
		{
			// In the scene's starting mode each frame toggles on its own, so two frames can be lit
			// together.
			Play p = new Play ("1st").Do ("send BtnManager UseItemFrame 1", "send BtnManager UseItemFrame 2");
			Assert.Contains ("item_frame_on", p.Show ("ItemFrame1"));
			Assert.Contains ("item_frame_on", p.Show ("ItemFrame2"));
			// The first two calls turn both frames off again. Under SelectMode 2, frame 2 then
			// stays off while frame 1 is lit.
			p.Do ("send BtnManager UseItemFrame 1", "send BtnManager UseItemFrame 2", "send BtnManager SelectMode 2", "send BtnManager UseItemFrame 1", "send BtnManager UseItemFrame 2");
			Assert.Contains ("item_frame_on", p.Show ("ItemFrame1"));
			Assert.Contains ("item_frame_off", p.Show ("ItemFrame2"));
			// Under SelectMode 1, lighting frame 3 turns frame 1 off.
			p.Do ("send BtnManager SelectMode 1", "send BtnManager UseItemFrame 3");
			Assert.Contains ("item_frame_off", p.Show ("ItemFrame1"));
			Assert.Contains ("item_frame_on", p.Show ("ItemFrame3"));
			p.NoErrors ();
		}

		[Fact]
		public void TheGadgetsMove ()
		{
			// After 1 s of the flush, the lever is at 20 degrees and its collider is off, so it
			// cannot be pulled again. The water is partly visible.
			Play p = new Play ("1st").Do ("send BtnManager Toiletwash", "wait 1");
			Assert.Equal (20, GameObject.Find ("Lever").transform.localEulerAngles.z, 1);
			Assert.Contains ("collider off", p.Show ("Lever"));
			Assert.True (GameObject.Find ("Water").GetComponent<tk2dSprite> ().color.a > 0.4f);
			// The lever's collider returns only after a further 4.1 s, 5.1 s in all.
			p.Do ("wait 4.1");
			Assert.Contains ("collider on", p.Show ("Lever"));
			p.Do ("send BtnManager ToiletCover");
			Assert.Contains ("main_toilet_open", p.Show ("ToiletCover"));
			// A second ToiletCover closes the lid again, and each DeskOpen 2 toggles Desk2 between
			// y -40 and 45.
			p.Do ("send BtnManager ToiletCover", "send BtnManager DeskOpen 2");
			Assert.Contains ("main_toilet_close", p.Show ("ToiletCover"));
			Assert.Equal (-40, GameObject.Find ("Desk2").transform.localPosition.y);
			p.Do ("send BtnManager DeskOpen 2");
			Assert.Equal (45, GameObject.Find ("Desk2").transform.localPosition.y);
			p.Do ("send BtnManager SheetsChange 1", "send BtnManager SheetsChange 2");
			Assert.Contains ("main_sheets_botm", p.Show ("Sheets"));
			Assert.Contains ("collider off", p.Show ("SheetsTop"));
			p.Do ("send BtnManager SheetsChange 1");
			Assert.Contains ("collider on", p.Show ("SheetsTop"));
			p.Do ("send BtnManager CeilingOpen");
			Assert.Contains ("Ceiling: active", p.Show ("Ceiling"));
			Assert.Contains ("inactive", p.Show ("CeilingShadow"));
			p.NoErrors ();

			// The Shining effect is checked in a fresh scene: scale 1 at 0.17 s and 0 by 0.37 s.
			p = new Play ("1st").Do ("wait 0.17");
			Assert.Equal (1, GameObject.Find ("Shining").transform.localScale.x, 1);
			p.Do ("wait 0.2");
			Assert.Equal (0, GameObject.Find ("Shining").transform.localScale.x, 1);
		}

		[Fact]
		public void ASecretItemIsStoredOnceAndAllFourAreCounted ()
		{
			// A first pick-up stores SecretItemNum1 as 1, shows Collection1 and starts
			// CollectionGet at x 0. Two seconds later CollectionGet has moved to x 500.
			Play p = new Play ("4st").Do ("send EscapeManager AddItem 1", "wait 0.3");
			Assert.Equal (1, PlayerPrefs.GetInt ("SecretItemNum1"));
			Assert.Contains ("Collection1: active", p.Show ("Collection1"));
			Assert.Contains ("CollectionGet: active at (0.0", p.Show ("CollectionGet"));
			Assert.Contains ("inactive", p.Show ("SecretItem"));
			p.Do ("wait 2");
			Assert.Contains ("CollectionGet: active at (500.0", p.Show ("CollectionGet"));
			Assert.Contains ("inactive", p.Show ("Shining"));

			// With items 1 to 3 already stored, picking up item 2 again still ends with
			// CollectionGet at x 500, but GetItemNum stays 0.
			p = new Play ("4st", () => { for (int i = 1; i <= 3; i++) PlayerPrefs.SetInt ("SecretItemNum" + i, 1); }).Do ("send EscapeManager AddItem 2", "wait 0.3");
			Assert.Contains ("CollectionGet: active at (500.0", p.Show ("CollectionGet"));
			Assert.Contains ("inactive", p.Show ("SecretItem"));
			Assert.Equal (0, PlayerPrefs.GetInt ("GetItemNum"));
			// Once all four items are stored, GetItemNum becomes 4 and Collection4 shows.
			p = new Play ("4st", () => { for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt ("SecretItemNum" + i, 1); }).Do ("send EscapeManager AddItem 2", "wait 0.3");
			Assert.Equal (4, PlayerPrefs.GetInt ("GetItemNum"));
			Assert.Contains ("Collection4: active", p.Show ("Collection4"));
			Assert.Contains ("CollectionGet: active at (500.0", p.Show ("CollectionGet"));
			p.NoErrors ();
		}

		[Fact]
		public void TheMouseRunsOffOnce ()
		{
			// The tap plays the Mouse2 animation, and after 2.1 s the mouse lies at (-60, 450, -3)
			// turned 270 degrees. A second tap is refused and logged.
			Play p = new Play ("1st").Do ("tap Mouse", "wait 2.1");
			Assert.Contains ("Mouse plays Mouse2", p.Log.ToString ());
			Assert.Equal (new Vector3 (-60, 450, -3), GameObject.Find ("Mouse").transform.localPosition);
			Assert.Equal (270, GameObject.Find ("Mouse").transform.eulerAngles.z, 1);
			p.Do ("tap Mouse");
			Assert.Contains ("Mouse takes no tap", p.Log.ToString ());
			p.NoErrors ();
		}

		[Fact]
		public void TheSoundManagerIsKeptAndPlaysOnFiveSources ()
		{
			Play p = new Play ("1st");
			SoundManager first = Singleton<SoundManager>.Instance;
			// Six effects are asked for but only five play, so se_5 is not logged until StopAllSE
			// frees the sources.
			for (int i = 0; i < 6; i++) first.PlaySE (i);
			Assert.DoesNotContain ("se_5", p.Log.ToString ());
			first.StopAllSE ();
			first.PlaySE (5);
			Assert.Contains ("se_5", p.Log.ToString ());
			first.PlaySE ("se_2");
			first.PlaySE ("se_5");
			// The whole line must match, so exactly one log line is "[sound] se_5" after the index
			// call and the name call.
			Assert.Single (p.Log.ToString ().Split ('\n'), l => l.Trim () == "[sound] se_5");
			// Leaving the scene for 1.1 s must keep the same SoundManager and leave only one
			// object carrying it.
			p.Do ("send MenuBtn SelectBtnGo", "wait 1.1");
			Assert.Same (first, Singleton<SoundManager>.Instance);
			Assert.Single (Host.Objects.Where (o => o.GetComponent<SoundManager> () != null));
			p.NoErrors ();

			p = new Play ("Title");
			Singleton<SoundManager>.Instance.PlayBGM ("bgm_main");
			Assert.Contains ("[sound] bgm_main", p.Log.ToString ());
		}
	}
}
