/*
 * Plays stage 1's two ways to open the door, the key item and the keypad code. It checks that the
 * clear saves the progress and moves on.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StageOneTests
	{
		[Fact]
		public void TheKeyOpensTheDoorAndTheClearSavesAndGoesOn ()
		{
			// ClearObj's collider is still off after one DoorMove, so the test sends a second
			// DoorMove before tapping it. The 2 s wait covers the load of AdFuture.
			Play p = new Play ("1st").Do ("send ItemManager ItemGet 1", "send ItemManager UseItem 1", "send Door DoorMove");
			Assert.Contains ("collider off", p.Show ("ClearObj"));
			p.Do ("send Door DoorMove", "tap ClearObj", "wait 2");
			Assert.Equal (1, PlayerPrefs.GetInt ("StageNo"));
			Assert.Equal (1, PlayerPrefs.GetInt ("MyScore"));
			Assert.Equal ("AdFuture", Application.loadedLevelName);
			p.NoErrors ();
		}

		[Fact]
		public void OnlyTheRightCodeOpensTheLock ()
		{
			// A wrong entry must leave the door closed, even after the 0.5 s error display.
			Play p = new Play ("1st").Do ("send Manager UpScreen KeyLock", "send BtnManager BtnOnMouseDown 2", "send BtnManager BtnOnMouseDown 7",
				"send BtnManager BtnOnMouseDown 6", "send BtnManager GoBtnOnMouseDown", "wait 0.2");
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			p.Do ("wait 0.5", "send Door DoorMove");
			Assert.Contains ("main_door_close", p.Show ("Door"));
			// This entry differs from the wrong one only in its last key, and it opens the door.
			p.Do ("send BtnManager BtnOnMouseDown 2", "send BtnManager BtnOnMouseDown 7", "send BtnManager BtnOnMouseDown 5", "send BtnManager GoBtnOnMouseDown", "wait 0.2");
			Assert.Contains ("number_input_open", p.Show ("NumberInput"));
			p.Do ("send Door DoorMove");
			Assert.Contains ("main_door_open", p.Show ("Door"));
			p.NoErrors ();
		}
	}
}
