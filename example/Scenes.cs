// The scenes the player builds when a level loads, with only what the scripts use. The values a
// scene held in the inspector (codes, sprite names) are chosen here and listed in the README.
using UnityEngine;
using static Player.Scene;

namespace Player
{
	public static class Scenes
	{
		public static void Build (string level)
		{
			switch (level) {
			case "Title": Title (); break;
			case "StageSelect": StageSelect (); break;
			case "result": Result (); break;
			case "1st": Stage1 (); break;
			case "2st": Stage2 (); break;
			case "3st": Stage3 (); break;
			case "4st": Stage4 (); break;
			case "AdFuture": AdFuture (); break;
			default: Camera (); break;
			}
		}

		/// <summary>The title: settings, the start's defaults and log, the ads, the effects, the start button.</summary>
		static void Title ()
		{
			Camera ();
			SoundManager ();
			Obj ("AdGetReady").AddComponent<AdGetReady> ();
			Add<Share> (Obj ("Share"), s => Set (s, "FpsDrawFlag", true));
			Obj ("ANDPushNotification").AddComponent<ANDPushNotification> ();
			GameObject loadXml = Obj ("LoadXml");
			loadXml.AddComponent<LoadXml> ();
			Obj ("AdNendIcon").AddComponent<NendAdIcon> ();
			GameObject wall = Obj ("AdsImobileWall");
			wall.AddComponent<AdsImobileWall> ();
			tk2dSprite bottom = Sprite ("AdBottomBanner", "ad_bottom", null, 320, 50, -5);
			Add<AdBottomBanner> (bottom.gameObject, a => a.AdView_Sprite = bottom);
			Sprite ("AdEscapeBaner", "escape_banner", null, 320, 910, -5).gameObject.AddComponent<AdEscapeBaner> ();
			GameObject windowBg = Sprite ("AdWindowBg", "ad_window_bg", null, -658, 425, -12).gameObject;
			GameObject adView = Sprite ("AdView", "ad_window", null, 320, 480, -13, true, false).gameObject;
			Add<AdView> (adView, a => { a.AdWindowBg = windowBg; a.AdViewBottom = bottom.gameObject; });
			Add<TitleManager> (Obj ("TitleManager"), t => {
				t.LoadXml = loadXml; t.AdBottomBanner = bottom.gameObject; t.AdEscapeBaner = GameObject.Find ("AdEscapeBaner");
				t.AdsImobile = wall; t.AdView = adView; t.AdWindowBg = windowBg;
			});
			Sprite ("AdWebViewMiddle", "ad_middle", null, 320, 300, -5).gameObject.AddComponent<AdWebViewMiddle> ();
			Sprite ("AdBottomWebView", "ad_bottom_web", null, 320, 0, -5).gameObject.AddComponent<AdBottomWebView> ();
			Obj ("AdManager").AddComponent<AdManager> ();
			Sprite ("MoreApp", "more_app", null, 540, 150, -6, true);
			Sprite ("MoreBtnTitle", "more_btn", null, 100, 150, -6, true).gameObject.AddComponent<MoreBtnTitle> ();
			tk2dSprite thunder = Sprite ("Thunder", "title_thunder", null, 320, 700, -2);
			tk2dSprite light = Sprite ("Light", "title_light", null, 320, 500, -2);
			Add<TitleEfect> (Obj ("TitleEfect"), t => { t.ThunderSprite = thunder; t.LightSprite = light; });
			Sprite ("Gradiant", "title_gradiant", null, 320, 480, 5).gameObject.AddComponent<Gradiant> ();
			Sprite ("StageSprite", "title_logo", null, 320, 600, -3).gameObject.AddComponent<StageSprite> ();
			Sprite ("StageBtn", "start_btn", null, 320, 250, -4, true).gameObject.AddComponent<StageBtn> ();
		}

		/// <summary>Ten stage buttons on five pages of two, with locks and clear marks; the top bar.</summary>
		static void StageSelect ()
		{
			Camera ();
			SoundManager ();
			GameObject master = Obj ("SelectViewBtnMaster");
			GameObject stage = Obj ("Stage", null, 0, 0, 0);
			SelectViewMaster view = Add<SelectViewMaster> (Obj ("SelectViewMaster"), v => {
				v.SelectKoma = new tk2dSprite[10]; v.StageLock = new tk2dSprite[10]; v.ClearText = new GameObject[10];
			});
			for (int i = 0; i < 10; i++) {
				float x = 160 + 320 * (i % 2) + 640 * (i / 2);
				view.SelectKoma [i] = Sprite ("SelectKoma" + (i + 1), "select_stage_" + (i + 1), stage, x, 480, -1, true, i == 0);
				int n = i + 1;
				Add<SelectStage> (view.SelectKoma [i].gameObject, s => { s.SelectStageNum = n; s.SelectViewBtnMaster = master; });
				view.StageLock [i] = Sprite ("StageLock" + n, "select_lock", stage, x, 480, -2);
				view.ClearText [i] = Sprite ("ClearText" + n, "select_clear", stage, x, 380, -2).gameObject;
				view.ClearText [i].SetActive (false);
			}
			view.StageLock [0].gameObject.SetActive (false);
			Add<SelectViewBtnMaster> (master, m => {
				m.SelectView = view.gameObject; m.Stage = stage;
				m.Direction = new[] { Sprite ("PrevArrow", "arrow_left", null, 40, 480, -5, true).gameObject, Sprite ("NextArrow", "arrow_right", null, 600, 480, -5, true).gameObject };
				m.Direction [0].SetActive (false);
			});
			GameObject bar = Sprite ("Topbar", "select_bar", null, 320, 900, -10).gameObject;
			Add<Selectbar> (Obj ("Selectbar"), b => b.Topbar = bar);
			Sprite ("Btn_title", "back_title", bar, -250, 0, -1, true).gameObject.AddComponent<Btn_title> ();
			Sprite ("MoreBtn", "more_btn", bar, 250, 0, -1, true).gameObject.AddComponent<MoreBtn> ();
			Add<BarManager> (Obj ("BarManager"));
		}

		/// <summary>After stage 10: the count of the girls, the header banner, the log, the tweet.</summary>
		static void Result ()
		{
			Camera ();
			SoundManager ();
			GameObject header = Sprite ("AdWebViewHeadBaner", "escape_banner", null, 320, 910, -5).gameObject;
			header.AddComponent<AdEscapeBaner> ();
			GameObject bottom = Sprite ("AdWebViewBottom", "ad_bottom_web", null, 320, 0, -5).gameObject;
			bottom.AddComponent<AdBottomWebView> ();
			Add<ResultManager> (Obj ("ResultManager"), r => { r.AdWebViewHeadBaner = header; r.AdWebViewBottom = bottom; });
			Sprite ("TwitterBtn", "twitter_btn", null, 320, 300, -2, true).gameObject.AddComponent<TwitterBtn> ();
			Sprite ("Btn_title", "back_title", null, 320, 150, -2, true).gameObject.AddComponent<Btn_title> ();
		}

		/// <summary>Stage 1: the key (Item1) or the keypad code 1-6-4.</summary>
		static void Stage1 ()
		{
			Room room = new Room (1, "men1");
			room.CloseUp ("Left_BoardUp");
			room.Item (1, "key_up");
			Add<datsugoku.men1.Manager> (room.Manager, m => {
				m.KeyLock = room.KeyLock; m.Door = room.DoorObj; m.StageSet = room.StageSet; m.stage_gimmic = room.Gimmic;
				m.BtnManager = room.BtnManagerObj; m.ItemManager = room.ItemManagerObj; m.EscapeManager = room.EscapeManagerObj;
				Room.Code (m, 4, 6, 1);
			});
		}

		static void Wire (Component m, Room room)
		{
			Set (m, "KeyLock", room.KeyLock); Set (m, "Door", room.DoorObj); Set (m, "StageSet", room.StageSet); Set (m, "stage_gimmic", room.Gimmic);
			Set (m, "BtnManager", room.BtnManagerObj); Set (m, "ItemManager", room.ItemManagerObj); Set (m, "EscapeManager", room.EscapeManagerObj);
		}

		/// <summary>Stage 2: clues in two close-ups, the keypad code 2-5-8-0; the clear fades with NewFadeIn.</summary>
		static void Stage2 ()
		{
			Room room = new Room (2, "men2", true);
			room.CloseUp ("ClockUp");
			room.CloseUp ("Left_BoardUp");
			Add<datsugoku.men2.Manager> (room.Manager, m => { Wire (m, room); Room.Code (m, 0, 8, 5, 2); });
		}

		/// <summary>Stage 3: the memo under the sheet, its hint, and the colour lock 5-1-3.</summary>
		static void Stage3 ()
		{
			Room room = new Room (3, "men3");
			room.CloseUp ("HintUp");
			tk2dSprite item1 = room.Item (1, "st3_memo_up", room.StageSet [3], false);
			Add<datsugoku.men3.Manager> (room.Manager, m => {
				Wire (m, room);
				Room.Code (m, 0);
				m.SheetsSprite = room.Btn.SheetsSprite;
				m.Item1 = item1.gameObject;
				m.NumberinputSprite = room.Btn.NumBerInputSprite;
				m.EnterBtnSprite = room.Btn.EnterBtnSprite;
				m.EnterBtnBaseSprite = room.Btn.EnterBtnBaseSprite;
				for (int i = 0; i < 4; i++) m.BtnSprite [i] = Sprite ("ColorBtn" + (i + 1), "st3_tenkey_btn_0", room.KeyLock, -150 + 100 * i, 100, -2, true);
			});
			Sprite ("GoBtnBase", "key_ec_base", room.KeyLock, 100, -250, -2, true);
		}

		/// <summary>Stage 4: the stick, the memo behind the vent, the mouse and a secret item, the keypad code 7-3-1.</summary>
		static void Stage4 ()
		{
			Room room = new Room (4, "men4");
			room.CloseUp ("MemoUp");
			room.Item (1, "stick_up");
			Sprite ("Stick_s", "stick_s", room.StageSet [0], -100, -150, -2);
			room.Item (2, "memo_up", room.StageSet [1], false);
			Sprite ("Tsuuukikou_huta", "tsuukikou_huta_close", room.StageSet [1], -100, -150, -2);
			room.SecretItem ();
			room.Btn.Shining.SetActive (false);
			Add<datsugoku.men4.Manager> (room.Manager, m => { Wire (m, room); Room.Code (m, 1, 3, 7); m.Shining = room.Btn.Shining; });
		}

		/// <summary>Between stages: the message of the saved stage, the nend view and the big banner.</summary>
		static void AdFuture ()
		{
			Camera ();
			tk2dSprite message = Sprite ("Message", "Message_0", null, 320, 600, -2);
			GameObject waku = Sprite ("NendViewWaku", "nend_waku", null, 320, 480, -1, true).gameObject;
			Add<NendViewWaku> (waku, w => w.Message = message);
			GameObject close = Sprite ("CloseBtn", "close_btn", null, 560, 700, -3, true, false).gameObject;
			Add<NendView> (Sprite ("NendView", "nend_view", null, 320, 400, -2).gameObject, n => { n.close_btn = close; n.NendViewWaku = waku; });
			Add<AdWebViewBig> (Obj ("AdWebViewBig"));
			Obj ("AdNendBigBanner").AddComponent<NendAdBanner> ();
			GameObject bg = Sprite ("AdWindowBg", "ad_window_bg", null, -658, 425, -12).gameObject;
			Add<SSBigBanner> (Sprite ("SSBigBanner", "ss_big_banner", null, 320, 480, -301, true).gameObject, s => s.AdWindowBg = bg);
			Add<BarManager> (Obj ("BarManager"));
		}
	}
}
