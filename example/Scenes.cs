// The scenes the player builds when a level loads, with only what the scripts use. The values a
// scene held in the inspector (codes, sprite names) are chosen here and listed in the README.
using System.Linq;
using UnityEngine;
using static Player.Scene;

namespace Player
{
	/// <summary>
	/// Player installs Build as Host.SceneBuilder; Build dispatches on the level name to one
	/// builder per scene.
	/// </summary>
	public static class Scenes
	{
		public static void Build (string level)
		{
			// Names must match exactly, case included: "result" is lower-case, and the stages are
			// "1st" to "10st". Any other name gives a scene holding only the camera.
			switch (level) {
			case "Title": Title (); break;
			case "StageSelect": StageSelect (); break;
			case "result": Result (); break;
			case "1st": Stage1 (); break;
			case "2st": Stage2 (); break;
			case "3st": Stage3 (); break;
			case "4st": Stage4 (); break;
			case "5st": Stage5 (); break;
			case "6st": Stage6 (); break;
			case "7st": Stage7 (); break;
			case "8st": Stage8 (); break;
			case "9st": Stage9 (); break;
			case "10st": Stage10 (); break;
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
			// FpsDrawFlag is private, so it is set through reflection.
			Add<Share> (Obj ("Share"), s => Set (s, "FpsDrawFlag", true));
			Obj ("ANDPushNotification").AddComponent<ANDPushNotification> ();
			// Kept in a variable because TitleManager receives it below.
			GameObject loadXml = Obj ("LoadXml");
			loadXml.AddComponent<LoadXml> ();
			Obj ("AdNendIcon").AddComponent<NendAdIcon> ();
			GameObject wall = Obj ("AdsImobileWall");
			wall.AddComponent<AdsImobileWall> ();
			tk2dSprite bottom = Sprite ("AdBottomBanner", "ad_bottom", null, 320, 50, -5);
			Add<AdBottomBanner> (bottom.gameObject, a => a.AdView_Sprite = bottom);
			Sprite ("AdEscapeBaner", "escape_banner", null, 320, 910, -5).gameObject.AddComponent<AdEscapeBaner> ();
			// The ad window background starts at x -658, well left of the camera at x 320; Title
			// and AdFuture both place it there.
			GameObject windowBg = Sprite ("AdWindowBg", "ad_window_bg", null, -658, 425, -12).gameObject;
			// AdView has a collider, but it starts off.
			GameObject adView = Sprite ("AdView", "ad_window", null, 320, 480, -13, true, false).gameObject;
			Add<AdView> (adView, a => { a.AdWindowBg = windowBg; a.AdViewBottom = bottom.gameObject; });
			Add<TitleManager> (Obj ("TitleManager"), t => {
				// AdEscapeBaner was created without keeping a reference, so it is looked up by
				// name. This works because it was created active.
				t.LoadXml = loadXml; t.AdBottomBanner = bottom.gameObject; t.AdEscapeBaner = GameObject.Find ("AdEscapeBaner");
				t.AdsImobile = wall; t.AdView = adView; t.AdWindowBg = windowBg;
			});
			Sprite ("AdWebViewMiddle", "ad_middle", null, 320, 300, -5).gameObject.AddComponent<AdWebViewMiddle> ();
			Sprite ("AdBottomWebView", "ad_bottom_web", null, 320, 0, -5).gameObject.AddComponent<AdBottomWebView> ();
			Obj ("AdManager").AddComponent<AdManager> ();
			// MoreApp takes taps but has no script of its own.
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
			// The three arrays get ten entries, one per stage, and are filled in the loop below.
			SelectViewMaster view = Add<SelectViewMaster> (Obj ("SelectViewMaster"), v => {
				v.SelectKoma = new tk2dSprite[10]; v.StageLock = new tk2dSprite[10]; v.ClearText = new GameObject[10];
			});
			for (int i = 0; i < 10; i++) {
				// Two buttons per 640-wide page: stage 1 at x 160, stage 2 at 480, stage 3 at 800,
				// and stage 10 at 160 + 320 + 640 * 4 = 3040.
				float x = 160 + 320 * (i % 2) + 640 * (i / 2);
				// Only stage 1's button starts with its collider on.
				view.SelectKoma [i] = Sprite ("SelectKoma" + (i + 1), "select_stage_" + (i + 1), stage, x, 480, -1, true, i == 0);
				// n is copied inside the loop so each lambda keeps its own stage number, 1 to 10,
				// rather than sharing i.
				int n = i + 1;
				Add<SelectStage> (view.SelectKoma [i].gameObject, s => { s.SelectStageNum = n; s.SelectViewBtnMaster = master; });
				view.StageLock [i] = Sprite ("StageLock" + n, "select_lock", stage, x, 480, -2);
				view.ClearText [i] = Sprite ("ClearText" + n, "select_clear", stage, x, 380, -2).gameObject;
				view.ClearText [i].SetActive (false);
			}
			// Stage 1 is the only stage with its lock hidden.
			view.StageLock [0].gameObject.SetActive (false);
			Add<SelectViewBtnMaster> (master, m => {
				m.SelectView = view.gameObject; m.Stage = stage;
				m.Direction = new[] { Sprite ("PrevArrow", "arrow_left", null, 40, 480, -5, true).gameObject, Sprite ("NextArrow", "arrow_right", null, 600, 480, -5, true).gameObject };
				// The previous-page arrow starts inactive, matching the first page.
				m.Direction [0].SetActive (false);
			});
			GameObject bar = Sprite ("Topbar", "select_bar", null, 320, 900, -10).gameObject;
			Add<Selectbar> (Obj ("Selectbar"), b => b.Topbar = bar);
			GameObject viewBar = Sprite ("SelectViewTopbar", "select_view_bar", null, 320, 900, -10).gameObject;
			Add<galmezo.SelectView.SelectViewBar> (Obj ("SelectViewBar"), b => b.Topbar = viewBar);
			Sprite ("Btn_title", "back_title", bar, -250, 0, -1, true).gameObject.AddComponent<Btn_title> ();
			Sprite ("MoreBtn", "more_btn", bar, 250, 0, -1, true).gameObject.AddComponent<MoreBtn> ();
			// BarManager is added with no values set.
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
			// ResultManager receives both web-view ads made just above.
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
			// Wire runs first, then Code. The digits 4, 6, 1 are the summary's 1-6-4 reversed, the
			// last typed digit first.
			Add<datsugoku.men1.Manager> (room.Manager, m => { Wire (m, room); Room.Code (m, 4, 6, 1); });
		}

		/// <summary>
		/// Sets, through reflection, the seven private fields that every stage Manager using it
		/// must have. A Manager missing any of them makes Set throw.
		/// </summary>
		static void Wire (Component m, Room room)
		{
			Set (m, "KeyLock", room.KeyLock); Set (m, "Door", room.DoorObj); Set (m, "StageSet", room.StageSet); Set (m, "stage_gimmic", room.Gimmic);
			Set (m, "BtnManager", room.BtnManagerObj); Set (m, "ItemManager", room.ItemManagerObj); Set (m, "EscapeManager", room.EscapeManagerObj);
		}

		/// <summary>Stage 2: clues in two close-ups, the keypad code 2-5-8-0; the clear fades with NewFadeIn.</summary>
		static void Stage2 ()
		{
			// true selects the NewFadeIn fade for this stage.
			Room room = new Room (2, "men2", true);
			room.CloseUp ("ClockUp");
			room.CloseUp ("Left_BoardUp");
			// 0, 8, 5, 2 is 2-5-8-0 reversed.
			Add<datsugoku.men2.Manager> (room.Manager, m => { Wire (m, room); Room.Code (m, 0, 8, 5, 2); });
		}

		/// <summary>Stage 3: the memo under the sheet, its hint, and the colour lock 5-1-3.</summary>
		static void Stage3 ()
		{
			Room room = new Room (3, "men3");
			room.CloseUp ("HintUp");
			// Item1 lies in view 3 with its collider off.
			tk2dSprite item1 = room.Item (1, "st3_memo_up", room.StageSet [3], false);
			Add<datsugoku.men3.Manager> (room.Manager, m => {
				Wire (m, room);
				// Code with only 0 makes ClearCheckCnt {0}.
				Room.Code (m, 0);
				m.SheetsSprite = room.Btn.SheetsSprite;
				m.Item1 = item1.gameObject;
				m.NumberinputSprite = room.Btn.NumBerInputSprite;
				m.EnterBtnSprite = room.Btn.EnterBtnSprite;
				m.EnterBtnBaseSprite = room.Btn.EnterBtnBaseSprite;
				// Four colour buttons on the keypad at x -150, -50, 50 and 150. BtnSprite is
				// filled by index, so the Manager must create it with four entries.
				for (int i = 0; i < 4; i++) m.BtnSprite [i] = Sprite ("ColorBtn" + (i + 1), "st3_tenkey_btn_0", room.KeyLock, -150 + 100 * i, 100, -2, true);
			});
			// GoBtnBase shares EnterBtnBase's spot (100, -250), but sits at z -2 with its own
			// collider.
			Sprite ("GoBtnBase", "key_ec_base", room.KeyLock, 100, -250, -2, true);
		}

		/// <summary>Stage 4: the stick, the memo behind the vent, the mouse and a secret item, the keypad code 7-3-1.</summary>
		static void Stage4 ()
		{
			Room room = new Room (4, "men4");
			room.CloseUp ("MemoUp");
			room.Item (1, "stick_up");
			// Stick_s sits at Item1's spot (-100, -150) in view 0.
			Sprite ("Stick_s", "stick_s", room.StageSet [0], -100, -150, -2);
			// The memo is Item2 in view 1 with its collider off, placed at the same spot as the
			// vent cover.
			room.Item (2, "memo_up", room.StageSet [1], false);
			Sprite ("Tsuuukikou_huta", "tsuukikou_huta_close", room.StageSet [1], -100, -150, -2);
			room.SecretItem ();
			// Shining starts inactive and is handed to the Manager.
			room.Btn.Shining.SetActive (false);
			// 1, 3, 7 is 7-3-1 reversed.
			Add<datsugoku.men4.Manager> (room.Manager, m => { Wire (m, room); Room.Code (m, 1, 3, 7); m.Shining = room.Btn.Shining; });
		}

		/// <summary>Stage 5: the two memos, the set memo, the toilet that gives the film, the keypad code 4296.</summary>
		static void Stage5 ()
		{
			Room room = new Room (5, "men5");
			room.CloseUp ("MemoRUp");
			room.CloseUp ("MemoLUp");
			GameObject rl = room.CloseUp ("MemoRLUp");
			room.CloseUp ("MemoSetUp");
			room.CloseUp ("FilmUp");
			GameObject[] items = {
				room.Item (1, "memo_set_up", rl).gameObject, room.Item (2, "memo_R").gameObject,
				room.Item (3, "film_ss", room.StageSet [1]).gameObject, Sprite ("Item4", "memo_rl_back", rl, 100, -150, -3, true).gameObject
			};
			// Array order: 0 is Item1 under MemoRLUp, 1 is Item2 in view 0, 2 is Item3 in view 1,
			// 3 is Item4 under MemoRLUp. Only Item2 starts active.
			items [0].SetActive (false);
			items [2].SetActive (false);
			items [3].SetActive (false);
			// Item5 is not part of the Manager's list.
			Sprite ("Item5", "memo_L", room.StageSet [0], 100, -150, -3, true);
			tk2dSprite dirt = Sprite ("Dirt", "main_toilet_dirt", room.StageSet [1], 0, -100, -2);
			tk2dSprite finger = Sprite ("FilmFingerUp", "film_finger", room.Gimmic, 0, 0, -75);
			// The finger close-up, placed under stage_gimmic, starts inactive.
			finger.gameObject.SetActive (false);
			Add<datsugoku.men5.Manager> (room.Manager, m => {
				Wire (m, room);
				// 6, 9, 2, 4 is 4296 reversed.
				Room.Code (m, 6, 9, 2, 4);
				m.leverSprite = room.Btn.leverSprite; m.WaterSprite = room.Btn.WaterSprite; m.DirtySprite = dirt;
				m.Item = items;
				m.FilmFingerUp = finger;
			});
		}

		/// <summary>Stage 6: the newspaper, the guard's sandglass turned by a tilt, the plane's flights, the metronome R L L L R L.</summary>
		static void Stage6 ()
		{
			Room room = new Room (6, "men6");
			room.CloseUp ("DeskUp");
			room.CloseUp ("NewsPaperUp");
			GameObject kanshuUp = room.CloseUp ("KanshuUp");
			GameObject sandUp = room.CloseUp ("SandGlassUp");
			GameObject windowUp = room.CloseUp ("WindowUp");
			GameObject metronomeUp = room.CloseUp ("MetronomeUp");
			// Item1 under KanshuUp starts inactive, as do Hukidashi and KanshuObject below it.
			GameObject item1 = room.Item (1, "sandglass_ss", kanshuUp).gameObject;
			item1.SetActive (false);
			GameObject hukidashi = Sprite ("Hukidashi", "hukidashi", kanshuUp, 0, 200, -2).gameObject;
			hukidashi.SetActive (false);
			GameObject kanshuObject = Sprite ("KanshuObject", "kanshu_1_e", room.StageSet [1], 0, 100, -2, true).gameObject;
			kanshuObject.SetActive (false);
			GameObject sandGlass = Sprite ("SandGlass", "sandglass", sandUp, 0, 0, -2).gameObject;
			tk2dSpriteAnimator sandAnime = Sprite ("SandGlassAnime", "sandglass_anime", sandUp, 0, 0, -3).gameObject.AddComponent<tk2dSpriteAnimator> ();
			// Sandglass receives the animator and the Manager object.
			Add<Sandglass> (sandGlass, g => { g.SandfGlassAnime = sandAnime; g.Manager = room.Manager; });
			Add<datsugoku.men6.Manager> (room.Manager, m => {
				Wire (m, room);
				// Code with only 0 makes ClearCheckCnt {0}.
				Room.Code (m, 0);
				m.KanshuUpSprite = kanshuUp.GetComponent<tk2dSprite> ();
				m.Item1 = item1; m.Hukidashi = hukidashi; m.KanshuObject = kanshuObject; m.SandGlass = sandGlass;
				// The metronome arm is handed over as SandGlassArm.
				m.SandGlassArm = Sprite ("MetronomeArm", "metronome_arm", metronomeUp, 0, 100, -2).gameObject;
				// MetronomeCntflg holds one flag.
				m.MetronomeCntflg = new bool[1];
				m.MetronomeRockSprite = Sprite ("MetronomeRock", "metronome_rock", metronomeUp, 0, -100, -2);
				for (int i = 0; i < 6; i++) {
					// Six left buttons at x -250 to -50 and six right at 50 to 250, in steps of
					// 40. Both arrays are filled by index, so the Manager must create them with
					// six entries.
					m.LeftBtnSprite [i] = Sprite ("MetronomeLeft" + (i + 1), "metronome_btn_off", metronomeUp, -250 + 40 * i, -250, -2);
					m.RightBtnSprite [i] = Sprite ("MetronomeRight" + (i + 1), "metronome_btn_off", metronomeUp, 50 + 40 * i, -250, -2);
				}
				m.WindowSprite = new[] { Sprite ("Window1", "main_window_night", room.StageSet [2], -100, 300, -2), Sprite ("Window2", "main_window_night", windowUp, 0, 200, -2) };
				m.WindowFrameSprite = new[] { Sprite ("WindowFrame", "main_window_frame", windowUp, 0, 200, -3) };
				// The plane starts at x -360 inside the window close-up.
				m.PlaneSprite = Sprite ("Plane", "plane", windowUp, -360, 0, -2);
				// The right and down arrows, Btn[0] and Btn[3].
				m.DirectionBtn = new[] { room.Btn.Btn [0].gameObject, room.Btn.Btn [3].gameObject };
			});
		}

		/// <summary>Stage 7: five cracks, the mirror piece, two codes (1234 and 5678) with their lamps.</summary>
		static void Stage7 ()
		{
			Room room = new Room (7, "men7");
			GameObject mirrorUp = room.CloseUp ("MirrorUp");
			GameObject item1 = room.Item (1, "mirror_crack_piece", mirrorUp).gameObject;
			item1.SetActive (false);
			Sprite ("Prisoner", "prisoner", room.StageSet [1], -100, 0, -2, true);
			Sprite ("OutSide", "outside", room.StageSet [2], 0, 300, -2, true, false);
			Add<datsugoku.men7.Manager> (room.Manager, m => {
				Wire (m, room);
				// These fields are set directly rather than through Room.Code. Each code is
				// reversed: {4, 3, 2, 1} for 1234 and {8, 7, 6, 5} for 5678.
				m.NumberCnt = new int[10];
				m.ClearCheckCnt1 = new[] { 4, 3, 2, 1 };
				m.ClearCheckCnt2 = new[] { 8, 7, 6, 5 };
				m.MirrorSprite = mirrorUp.GetComponent<tk2dSprite> ();
				m.Mirror_ssSprite = Sprite ("Mirror_ss", "mirror_ss", room.StageSet [0], 200, 100, -2, true);
				m.CrackSprite = new tk2dSprite[5];
				for (int i = 0; i < 5; i++) {
					// Five cracks at x -100 to 100, with renderers off.
					m.CrackSprite [i] = Sprite ("Crack" + (i + 1), "mirror_crack_" + (i + 1), mirrorUp, -100 + 50 * i, 0, -1);
					m.CrackSprite [i].renderer.enabled = false;
				}
				m.Item1 = item1;
				// Two flags and two lamps, matching the two codes.
				m.Keyflg = new bool[2];
				m.LampSprite = new[] { Sprite ("Lamp1", "tenkey_lamp_off", room.KeyLock, -50, 320, -1), Sprite ("Lamp2", "tenkey_lamp_off", room.KeyLock, 50, 320, -1) };
			});
		}

		/// <summary>Stage 8: the code is today's date.</summary>
		static void Stage8 ()
		{
			Room room = new Room (8, "men8");
			room.CloseUp ("CalenderUp");
			// Only NumberCnt is set; this stage gives no code array.
			Add<datsugoku.men8.Manager> (room.Manager, m => { Wire (m, room); m.NumberCnt = new int[10]; });
		}

		/// <summary>Stage 9: the guard, the coin, the calendar, the screws and the mirror, the memo, the prisoner's gunpowder, the code 5820.</summary>
		static void Stage9 ()
		{
			Room room = new Room (9, "men9");
			GameObject coinUp = room.CloseUp ("CoinUp");
			GameObject mirrorUp = room.CloseUp ("MirrorUp");
			GameObject rackUp = room.CloseUp ("RackUp");
			room.CloseUp ("MemoUp");
			GameObject prisonerUp = room.CloseUp ("PrisonerUp");
			// Item1 is the coin inside CoinUp.
			room.Item (1, "coin_up", coinUp);
			GameObject kanshu = Sprite ("kanshu", "kanshu", room.StageSet [0], 0, 0, -3, true).gameObject;
			kanshu.AddComponent<tk2dSpriteAnimator> ();
			room.Btn.Shining.SetActive (false);
			GameObject secret = room.SecretItem ();
			// The secret item, made in view 1, is moved under PrisonerUp.
			secret.transform.parent = prisonerUp.transform;
			Add<datsugoku.men9.Manager> (room.Manager, m => {
				Wire (m, room);
				// 0, 2, 8, 5 is 5820 reversed.
				Room.Code (m, 0, 2, 8, 5);
				m.kanshu = kanshu;
				m.Shining = room.Btn.Shining;
				// ShiningAnime is a child of Shining.
				m.ShiningAnimeObj = Obj ("ShiningAnime", room.Btn.Shining);
				m.Screws = new GameObject[4];
				// Four screws at x -150, -50, 50 and 150 under MirrorUp, with colliders off.
				for (int i = 0; i < 4; i++) m.Screws [i] = Sprite ("Screw" + (i + 1), "screw", mirrorUp, -150 + 100 * i, 200, -3, true, false).gameObject;
				m.Calender = Sprite ("Calender", "calendar_up_1", rackUp, 0, 0, -2);
				m.Mirror = Sprite ("Mirror", "mirror_up", mirrorUp, 0, 0, -2, true, false).gameObject;
				m.MirrorSS = Sprite ("MirrorSS", "mirror_ss", room.StageSet [1], 0, 100, -2, true).gameObject;
				// The memo is Item2 under MirrorUp, with its collider off.
				m.Memo = room.Item (2, "st9_memo", mirrorUp, false).gameObject;
				m.MemoSS = Sprite ("MemoSS", "memo_ss", room.StageSet [1], 0, 100, -1, true, false).gameObject;
				m.Prisoner = Sprite ("Prisoner", "prisoner", room.StageSet [1], 0, 100, -3, true).gameObject;
				m.Prisoner.SetActive (false);
				m.PrisonerUp = prisonerUp.GetComponent<tk2dSprite> ();
				m.Talk = Sprite ("Talk", "talk_a", prisonerUp, 0, 200, -2);
				// GunPowder starts with its collider off and its renderer disabled.
				m.GunPowder = Sprite ("GunPowder", "gunpowder", prisonerUp, 100, -100, -2, true, false).gameObject;
				m.GunPowder.renderer.enabled = false;
			});
		}

		/// <summary>Stage 10: the sixteen-key pad (bad end 3-7-1-12-5-9, good end 16-2-8-4-10-6), the guard's detonator,
		/// the pipe and the walls, the bomb made from the four secret items, its keys 2-5-1-0-4-2, the timer.</summary>
		static void Stage10 ()
		{
			Room room = new Room (10, "men10");
			GameObject talkUp = room.CloseUp ("TalkUp");
			room.CloseUp ("SecretBoxUp");
			GameObject useBombUp = room.CloseUp ("UseBombUp");
			GameObject rackUp = room.CloseUp ("RackUp");
			room.CloseUp ("MemoUp");
			room.CloseUp ("WindowUp");
			room.CloseUp ("DeskUp");
			EscapeManager escape = room.EscapeManagerObj.GetComponent<EscapeManager> ();
			// The second secret item is renamed "Item1" and given pipe art, so this stage's Item1
			// is that pipe.
			escape.SecretItem [1].name = "Item1";
			escape.SecretItem [1].GetComponent<tk2dSprite> ().SetSprite ("pipe");
			// A second keypad at x -1000 like KeyLock, but at z -62 against KeyLock's -60; its
			// digits wait at x -3000.
			GameObject pad = Obj ("st10KeyLock", null, -1000, 480, -62);
			GameObject digits = Obj ("st10Digits", null, -3000, 0, 0);
			Add<datsugoku.men10.Manager> (room.Manager, m => {
				Wire (m, room);
				Room.Code (m, 0);
				m.st10KeyLock = pad;
				m.KeyLockBody = Sprite ("st10KeyLockBody", "key_body", pad).gameObject;
				// A 4 by 4 grid: x = -150 + 100 * (k % 4), y = 100 - 100 * (k / 4). Key 1 (k 0)
				// sits at (-150, 100) and key 16 (k 15) at (150, -200). All three arrays are
				// filled by index, so they must have sixteen entries.
				for (int k = 0; k < 16; k++) {
					m.KeyLockBtnSprite [k] = Sprite ("LockKey" + (k + 1), "font_" + (k + 1), pad, -150 + 100 * (k % 4), 100 - 100 * (k / 4), -1);
					m.KeyLockBtnBaseSprite [k] = Sprite ("LockKeyBase" + (k + 1), "grid_off", pad, -150 + 100 * (k % 4), 100 - 100 * (k / 4), 0, true);
					m.NumberClone [k] = Sprite ("LockDigit" + (k + 1), "font_" + (k + 1), digits).gameObject;
				}
				m.ClearBtnSprite = Sprite ("st10ClearBtn", "key_clear", pad, -100, -320, -1);
				m.ClearBtnBaseSprite = Sprite ("st10ClearBtnBase", "key_ec_base", pad, -100, -320, 0, true);
				m.EnterBtnSprite = Sprite ("st10EnterBtn", "key_enter", pad, 100, -320, -1);
				m.EnterBtnBaseSprite = Sprite ("st10EnterBtnBase", "key_ec_base", pad, 100, -320, 0, true);
				m.NumBerInputSprite = Sprite ("st10NumberInput", "number_input_nomal", pad, 0, 280, -1);
				// These are zero-based key indices, not reversed: 2 is LockKey3, so {2, 6, 0, 11,
				// 4, 8} is 3-7-1-12-5-9 and {15, 1, 7, 3, 9, 5} is 16-2-8-4-10-6.
				m.BadEndNum = new[] { 2, 6, 0, 11, 4, 8 };
				m.GoodEndNum = new[] { 15, 1, 7, 3, 9, 5 };
				m.st10keyCheck = new int[6];
				// ClearObj was made active in view 0 by Room, so the lookup by name returns it.
				m.ClearObj = GameObject.Find ("ClearObj");
				// kanshu0 starts inactive; kanshu1 stays active but unseen, with its renderer off
				// and collider off.
				m.kanshu = new[] { Sprite ("kanshu0", "kanshu_bad", room.StageSet [0], -200, 0, -3).gameObject, Sprite ("kanshu1", "kanshu_good", room.StageSet [0], -200, 0, -3, true, false).gameObject };
				m.kanshu [0].SetActive (false);
				m.kanshu [1].renderer.enabled = false;
				m.heri_ss = Sprite ("heri_ss", "heri_ss", room.StageSet [2], 0, 300, -2);
				m.heri_ss.renderer.enabled = false;
				m.TalkSprite = Sprite ("TalkSprite", "talk", talkUp, 0, 200, -2);
				m.KanshuUp = Sprite ("KanshuUp", "kanshu_up", talkUp, 0, 0, -1);
				m.Detonator = Sprite ("Detonator", "detonator", talkUp, 100, -100, -2, true).gameObject;
				m.Detonator.SetActive (false);
				m.BreakWall = new GameObject[5];
				// Five wall pieces at x -200 to 200 in view 3, with colliders off.
				for (int i = 0; i < 5; i++) m.BreakWall [i] = Sprite ("BreakWall" + (i + 1), "break_wall_" + (i + 1), room.StageSet [3], -200 + 100 * i, -200, -2, true, false).gameObject;
				m.CrackSS = Sprite ("CrackSS", "crack_ss", room.StageSet [3], 0, -200, -1);
				m.Calender = Sprite ("Calender", "calendar", room.StageSet [3], 0, -200, -3, true, false).gameObject;
				m.CalenderSS = Sprite ("CalenderSS", "calendar_ss", room.StageSet [3], 0, 100, -2).gameObject;
				m.BombHall = Sprite ("BombHall", "bomb_hall", room.StageSet [3], 0, -200, -4, true, false).gameObject;
				// The bomb is Item2 in view 3 and starts inactive.
				m.BombUnit = room.Item (2, "Bomb", room.StageSet [3]).gameObject;
				m.BombUnit.SetActive (false);
				m.BombKey = new tk2dSprite[6];
				// Six bomb keys at x -250 to 250, with one counter each in BombKeyCount.
				for (int i = 0; i < 6; i++) m.BombKey [i] = Sprite ("BombKey" + (i + 1), "bombkey_0", useBombUp, -250 + 100 * i, 0, -2, true);
				m.BombKeyCount = new int[6];
				m.TimerError = Sprite ("TimerError", "timer_error", useBombUp, 0, 200, -3);
				m.TimerNum = new tk2dSprite[4];
				for (int i = 0; i < 4; i++) m.TimerNum [i] = Sprite ("TimerNum" + (i + 1), "timer_number_0", useBombUp, -150 + 100 * i, 200, -2);
				m.Dot = Sprite ("Dot", "timer_dot", useBombUp, 0, 200, -2);
				// The timer digits, the error sprite and the dot all start with renderers off.
				foreach (tk2dSprite hidden in m.TimerNum.Concat (new[] { m.TimerError, m.Dot })) hidden.renderer.enabled = false;
				// Child 0 of UseBombUp is the back button that CloseUp created first.
				m.BombBackBtn = useBombUp.transform.GetChild (0).gameObject;
				m.CheckLamp = Sprite ("CheckLamp", "lamp_on_red", useBombUp, 200, 300, -2);
				m.set_btn = Sprite ("set_btn", "set_btn", useBombUp, 0, -200, -2, true);
				m.Smoke = Sprite ("Smoke", "smoke", room.StageSet [3], 0, -200, -5);
				m.Smoke.renderer.enabled = false;
				m.Fire = Sprite ("Fire", "fire", room.StageSet [3], 0, -200, -6).gameObject;
				m.Piece = Sprite ("Piece", "piece", room.StageSet [3], 0, -200, -6).gameObject;
				m.BomAfterHole = Sprite ("BomAfterHole", "bom_after_hole", room.StageSet [3], 0, -200, -6).gameObject;
				// Fire, Piece and BomAfterHole start inactive.
				foreach (GameObject later in new[] { m.Fire, m.Piece, m.BomAfterHole }) later.SetActive (false);
			});
			rackUp.SetActive (true);
		}

		/// <summary>Between stages: the message of the saved stage, the nend view and the big banner.</summary>
		static void AdFuture ()
		{
			// Only a camera, with no SoundManager, unlike Title, StageSelect, Result and the
			// stages.
			Camera ();
			tk2dSprite message = Sprite ("Message", "Message_0", null, 320, 600, -2);
			GameObject waku = Sprite ("NendViewWaku", "nend_waku", null, 320, 480, -1, true).gameObject;
			Add<NendViewWaku> (waku, w => w.Message = message);
			// The close button starts with its collider off and is handed to the view below.
			GameObject close = Sprite ("CloseBtn", "close_btn", null, 560, 700, -3, true, false).gameObject;
			Add<NendView> (Sprite ("NendView", "nend_view", null, 320, 400, -2).gameObject, n => { n.close_btn = close; n.NendViewWaku = waku; });
			Add<AdWebViewBig> (Obj ("AdWebViewBig"));
			Obj ("AdNendBigBanner").AddComponent<NendAdBanner> ();
			GameObject bg = Sprite ("AdWindowBg", "ad_window_bg", null, -658, 425, -12).gameObject;
			// SSBigBanner gets its own AdWindowBg at x -658, as in Title.
			Add<SSBigBanner> (Sprite ("SSBigBanner", "ss_big_banner", null, 320, 480, -301, true).gameObject, s => s.AdWindowBg = bg);
			Add<BarManager> (Obj ("BarManager"));
		}
	}
}
