/*
 * Plays stages 2 to 4 from a fresh scene through a wrong code, the right one and the way out. Code
 * turns a digit string into keypad commands, and Leaves checks the clear at the end. Before the
 * keypad, each stage's items, gadgets and door move bring up what the code needs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Each stage from its scene's start to the door, the clear and the next screen.</summary>
	public class StageTests
	{
		/// <summary>The digits typed on the keypad (key k types k-1), then Enter.</summary>
		public static string[] Code (string digits)
		{
			// Character d becomes key d - '0' + 1, so "20" sends keys 3 and 1. Go follows, then
			// 0.2 s for the result sprite.
			return digits.Select (d => "send BtnManager BtnOnMouseDown " + (d - '0' + 1)).Concat (new[] { "send BtnManager GoBtnOnMouseDown", "wait 0.2" }).ToArray ();
		}

		/// <summary>Back from the keypad, the open door, the clear tapped: saved and on to the next screen.</summary>
		public static void Leaves (Play p, int stage, string next = "AdFuture")
		{
			// Leaves expects the keypad close-up to be open and closes it first. The 2.5 s wait
			// covers the clear's delay before the next scene loads, and StageNo and MyScore must
			// both equal the stage number.
			p.Do ("send BtnManager BackBtnOnMouseDown KeyLock", "send Door DoorMove");
			Assert.Contains ("main_door_open", p.Show ("Door"));
			p.Do ("tap ClearObj", "wait 2.5");
			Assert.Equal (stage, PlayerPrefs.GetInt ("StageNo"));
			Assert.Equal (stage, PlayerPrefs.GetInt ("MyScore"));
			Assert.Equal (next, Application.loadedLevelName);
		}

		[Fact]
		public void StageTwoByItsCode ()
		{
			// In stage 2, DoorMove itself brings the keypad close-up to the centre at z -60.
			Play p = new Play ("2st").Do ("send Door DoorMove");
			Assert.Equal (new Vector3 (320, 480, -60), GameObject.Find ("KeyLock").transform.position);
			p.Do (Code ("2581"));
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			// The 0.5 s wait lets the error display end before the second entry.
			p.Do ("wait 0.5").Do (Code ("2580"));
			Assert.Contains ("number_input_open", p.Show ("NumberInput"));
			Leaves (p, 2);
			p.NoErrors ();
		}

		[Fact]
		public void StageThreeByTheSheetTheMemoAndTheColours ()
		{
			Play p = new Play ("3st").Do ("send Manager SheetsChange 2", "send ItemManager ItemGet 1", "send ItemManager UseItem 1");
			Assert.Equal (new Vector3 (320, 480, -70), GameObject.Find ("HintUp").transform.position);
			p.Do ("send ItemManager UseItem 1", "send Door DoorMove", "send Manager ColorBtn 1", "send Manager GoBtnOnMouseDown", "wait 0.2");
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			// Counting the press before the first Go, ColorBtn 1 is pressed five times in all and
			// ends on sprite st3_tenkey_btn_5.
			p.Do ("send Manager ColorBtn 1", "send Manager ColorBtn 1", "send Manager ColorBtn 1", "send Manager ColorBtn 1", "send Manager ColorBtn 2",
				"send Manager ColorBtn 3", "send Manager ColorBtn 3", "send Manager ColorBtn 3", "send Manager GoBtnOnMouseDown", "wait 0.2");
			Assert.Contains ("sprite st3_tenkey_btn_5", p.Show ("ColorBtn1"));
			Assert.Contains ("number_input_open", p.Show ("NumberInput"));
			Leaves (p, 3);
			p.NoErrors ();
		}

		[Fact]
		public void StageFourByTheStickTheMemoAndItsCode ()
		{
			Play p = new Play ("4st").Do ("send ItemManager ItemGet 1", "send ItemManager UseItem 1", "send Manager MemoGet", "send ItemManager UseItem 1");
			Assert.Equal (new Vector3 (320, 480, -70), GameObject.Find ("MemoUp").transform.position);
			// Secret item 1 is picked up on the way, and it stays stored after the clear.
			p.Do ("send ItemManager UseItem 1", "send Manager MouseOnMouse", "send EscapeManager AddItem 1", "send Door DoorMove").Do (Code ("730"));
			Assert.Contains ("number_input_error", p.Show ("NumberInput"));
			p.Do ("wait 0.5").Do (Code ("731"));
			Leaves (p, 4);
			Assert.Equal (1, PlayerPrefs.GetInt ("SecretItemNum1"));
			p.NoErrors ();
		}
	}
}
