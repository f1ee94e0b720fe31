/*
 * Shared constants, plus the one static value holding the current stage view, which BtnManager
 * writes on each move and reads back.
 */
using System;
using UnityEngine;

namespace Constans
{
	public class Stage
	{
		/// <summary>
		/// Left to UpRight double as indexes into BtnManager's StageSet; MaxNum is their count.
		/// </summary>
		public const int Left = 0;
		public const int Right = 1;
		public const int UpLeft = 2;
		public const int UpRight = 3;
		public const int MaxNum = 4;
		public const string KeyLock = "KeyLock";
		public const string B_Desk1 = "B_Desk1Up";
		public const string B_Desk2 = "B_Desk2Up";
		public const string Left_Board = "Left_BoardUp";
		public const string Right_Board = "Right_BoardUp";
		public const string Clock = "ClockUp";

		/// <summary>
		/// Static, so every reader shares it and it keeps its value across scene loads until set
		/// again.
		/// </summary>
		private static int stage_state;

		public static void SetStageState (int arg_stage_state)
		{
				stage_state = arg_stage_state;
		}

		public static int GetStageState ()
		{
				return stage_state;
		}
	}

	/// <summary>
	/// Each value is a distinct power of two, so several keys fit in one int as bit flags; BTN0 |
	/// BTN3 is 9.
	/// </summary>
	public class Number
	{
		public const int BTN0 = 1;
		public const int BTN1 = 2;
		public const int BTN2 = 4;
		public const int BTN3 = 8;
		public const int BTN4 = 16;
		public const int BTN5 = 32;
		public const int BTN6 = 64;
		public const int BTN7 = 128;
		public const int BTN8 = 256;
		public const int BTN9 = 512;
	}

	public class SelectMode
	{
		public const int Multiple = 1;
		public const int Single = 2;
		public const int Switch = 3;
	}
	
	public class APPLI
	{
		public const string BASEURL = "http://escape-game.example/prison/";
		public const string ESCAPEURL = "http://escape-game.example/ap_bana/escape_a.php?";
		public const string VERSION = "103";
		public const string OS = "os=android";
		public const string AID = "aid=YOUR_APP_ID";
	}
}
