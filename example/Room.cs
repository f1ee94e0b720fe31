// What every stage scene (1st ... 10st) holds: the room's four views and arrows, the keypad, the
// item slots, the door and the clear, the fade, the menu and hint, the bar and the ads, the secret
// items, and Master with the StageManager. Each stage adds its own Manager and objects.
using UnityEngine;
using static Player.Scene;

namespace Player
{
	/// <summary>
	/// Builds the objects that every stage scene shares. A stage builder creates a Room first, adds
	/// its close-ups and items, and finally adds its own Manager, wired to the public fields below.
	/// </summary>
	public class Room
	{
		public GameObject Manager, Master, BtnManagerObj, ItemManagerObj, DoorObj, KeyLock, KeyLockBody, Gimmic, EscapeManagerObj, BarManagerObj, Fade, Views;
		/// <summary>
		/// Btn and Items are the components on BtnManagerObj and ItemManagerObj, kept so stage
		/// builders can reach the sprites those managers were given.
		/// </summary>
		public BtnManager Btn;
		public ItemManager Items;
		/// <summary>
		/// Indexed as laid out in the constructor: 0 and 1 are the lower left and right views, 2
		/// and 3 the upper.
		/// </summary>
		public GameObject[] StageSet = new GameObject[4];

		/// <summary>
		/// stageNo goes to HintBtn and StageManager, menName to AdWebViewMenu, and newFade picks
		/// NewFadeIn over Fadein.
		/// </summary>
		public Room (int stageNo, string menName, bool newFade = false)
		{
			Camera ();
			SoundManager ();
			Manager = Obj ("Manager");
			Master = Obj ("Master");
			// The StageManager object is made here but receives its component only at the end,
			// because both fades need a reference to the object before then.
			GameObject stageManager = Obj ("StageManager", Master);

			// the four views: 0 and 1 the lower row, 2 and 3 the upper
			Views = Obj ("Views");
			string[] viewNames = { "StageLeft", "StageRight", "StageUpLeft", "StageUpRight" };
			// x = 320 + 640 * (i % 2), y = 480 + 960 * (i / 2): view 0 at (320, 480), view 1 at
			// (960, 480), view 2 at (320, 1440), view 3 at (960, 1440). Only view 0 shares the
			// camera's (320, 480).
			for (int i = 0; i < 4; i++) StageSet [i] = Obj (viewNames [i], Views, 320 + 640 * (i % 2), 480 + 960 * (i / 2));
			// stage_gimmic, the parent of every close-up, sits at x 2000, beyond all four views,
			// which end at x 960.
			Gimmic = Obj ("stage_gimmic", null, 2000, 480, 0);

			// ads and the bar
			foreach (string n in new[] { "NendAdBannerT", "NendAdBannerB", "AdNendBigBanner" }) Obj (n).AddComponent<NendAdBanner> ();
			foreach (string n in new[] { "AdNendIcon", "AdNendIcon2" }) Obj (n).AddComponent<NendAdIcon> ();
			GameObject wall = Obj ("AdsImobileWall");
			wall.AddComponent<AdsImobileWall> ();
			tk2dSprite iconBase = Sprite ("WebIconBase", "icon_base", null, 560, 900, -5);
			// The web icon and its base share one position, and the icon keeps a reference to the
			// base.
			GameObject icon = Sprite ("AdWebViewIcon", "icon_area", null, 560, 900, -5).gameObject;
			Add<AdWebViewIcon> (icon, a => { a.WebIconBase = iconBase; a.UrlIcon = "http://ads.example/prison/icon.php"; });
			// The header and bottom ad sprites both start at x -1000, away from the views.
			tk2dSprite top = Sprite ("AdViewTop", "ad_top", null, -1000, 0, -5);
			Add<AdHeaderBanner> (top.gameObject, a => a.AdView_Sprite = top);
			tk2dSprite bottom = Sprite ("AdViewBottom", "ad_bottom", null, -1000, 0, -5);
			Add<AdBottomBanner> (bottom.gameObject, a => a.AdView_Sprite = bottom);
			GameObject bottomBar = Sprite ("BottomBar", "tool_bar", null, 320, 50, -5).gameObject;
			BarManagerObj = Obj ("BarManager");
			// The bottom bar is handed over twice, as BottomBar and as Toolarea.
			Add<BarManager> (BarManagerObj, b => {
				b.BottomBar = bottomBar;
				b.AdWebViewIcon = icon;
				b.AdViewTop = top.gameObject;
				b.AdViewBottom = bottom.gameObject;
				b.Toolarea = bottomBar;
			});

			Sprite ("AdWebViewMiddle_Game", "ad_middle_game", null, 320, 480, -30).gameObject.AddComponent<AdWebViewMiddle_Game> ();
			Sprite ("AdWebViewHeaderGame", "ad_header_game", null, 320, 910, -30).gameObject.AddComponent<AdWebViewHeaderGame> ();

			// the menu: the bar that opens it, Home and Select, the hint
			tk2dSprite menuBar = Sprite ("MenuBar", "menu_bar", null, 600, 900, -20);
			// The menu bar is turned 90 degrees about z.
			menuBar.transform.localEulerAngles = new Vector3 (0, 0, 90);
			tk2dSprite menuBarBtn = Sprite ("MenuBarBtn", "menu_btn", null, 600, 900, -21, true);
			GameObject menuBg = Obj ("MenuBg", null, 320, 480, -19, false);
			// MenuBarManager's sprite has a collider, but it starts disabled.
			GameObject menuBarManager = Sprite ("MenuBarManager", "menu_btn", null, 600, 900, -22, true, false).gameObject;
			Add<MenuBarManager> (menuBarManager, m => {
				m.MenubarSprite = menuBar;
				m.MenubarBtnSprite = menuBarBtn;
				m.MenuBg = menuBg;
				m.AdWebViewIcon = icon;
				m.AdHeaderBanner = top.gameObject;
				m.BarManager = BarManagerObj;
			});
			tk2dSprite home = Sprite ("HomeBtn", "menu_home", null, 600, 800, -20, true);
			tk2dSprite select = Sprite ("SelectBtn", "menu_select", null, 600, 700, -20, true);
			tk2dSprite hint = Sprite ("HintBtn", "menu_hint", null, 600, 600, -20, true);
			Add<HintBtn> (hint.gameObject, h => h.StageNo = stageNo);
			GameObject menuBtn = Sprite ("MenuBtn", "menu_open", null, 600, 940, -20, true).gameObject;
			Add<MenuBtn> (menuBtn, m => { m.HomeBtn = home.gameObject; m.SelectBtn = select.gameObject; });
			GameObject hintClose = Sprite ("HintCloseBtn", "hint_close", null, 0, 0, -500, true).gameObject;
			// The hint close button starts inactive.
			hintClose.SetActive (false);
			Add<AdWebViewMenu> (Obj ("AdWebViewMenu"), a => {
				a.HintBtn = hint; a.MenuBar = menuBar; a.SelectBtn = select; a.HomeBtn = home;
				a.MenuBg = menuBg; a.HintCloseBtn = hintClose; a.MenuBtn = menuBtn; a.AdsImobile = wall;
				a.BarManager = BarManagerObj; a.AdHeaderBanner = top.gameObject; a.AdBottomBanner = bottom.gameObject;
				a.AdWebViewIcon = icon; a.men_name = menName;
			});

			// the keypad, off screen until it is brought to the centre
			KeyLock = Obj ("KeyLock", null, -1000, 480, -60);
			KeyLockBody = Sprite ("KeyLockBody", "key_body", KeyLock).gameObject;
			// Digits holds the ten digit sprites passed as NumberClone, placed far left at x
			// -3000.
			GameObject digits = Obj ("Digits", null, -3000, 0, 0);
			BtnManagerObj = Obj ("BtnManager");
			// The lambda runs inside Add, right after the component is created. It fills
			// KeyLockBtnSprite, KeyLockBtnBaseSprite and NumberClone by index, so BtnManager must
			// create those arrays itself with at least ten entries.
			Btn = Add<BtnManager> (BtnManagerObj, b => {
				b.Manager = Manager;
				b.StageSet = StageSet;
				for (int k = 0; k < 10; k++) {
					// Two rows of five: x = -150 + 75 * (k % 5), y = -100 * (k / 5). So 0 to 4 sit
					// at y 0 from x -150 to 150, and 7 lands at (0, -100).
					b.KeyLockBtnSprite [k] = Sprite ("Key" + k, "number_" + k, KeyLock, -150 + 75 * (k % 5), -100 * (k / 5), -1);
					// The base sprites carry the colliders; the digit sprites drawn in front of
					// them have none.
					b.KeyLockBtnBaseSprite [k] = Sprite ("KeyBase" + k, "number_base", KeyLock, -150 + 75 * (k % 5), -100 * (k / 5), 0, true);
					b.NumberClone [k] = Sprite ("Digit" + k, "digit_" + k, digits).gameObject;
				}
				b.ClearBtnSprite = Sprite ("ClearBtn", "key_clear", KeyLock, -100, -250, -1);
				b.ClearBtnBaseSprite = Sprite ("ClearBtnBase", "key_ec_base", KeyLock, -100, -250, 0, true);
				b.EnterBtnSprite = Sprite ("EnterBtn", "key_enter", KeyLock, 100, -250, -1);
				b.EnterBtnBaseSprite = Sprite ("EnterBtnBase", "key_ec_base", KeyLock, 100, -250, 0, true);
				b.NumBerInputSprite = Sprite ("NumberInput", "number_input_nomal", KeyLock, 0, 250, -1);
				b.KeyLockBody = KeyLockBody;
				b.Btn = new[] {
					Sprite ("MoveRight", "arrow_right", null, 600, 480, -10, true), Sprite ("MoveLeft", "arrow_left", null, 40, 480, -10, true),
					Sprite ("MoveUp", "arrow_up", null, 320, 800, -10, true), Sprite ("MoveDown", "arrow_down", null, 320, 160, -10, true)
				};
				// The arrow order is right, left, up, down. Left and down start inactive, matching
				// view 0, the lower-left view shown first.
				b.Btn [1].gameObject.SetActive (false);
				b.Btn [3].gameObject.SetActive (false);
				b.ItemUseFocus = new tk2dSprite[3];
				// Three item frames at x 120, 220 and 320 along y 50.
				for (int i = 0; i < 3; i++) b.ItemUseFocus [i] = Sprite ("ItemFrame" + (i + 1), "item_frame_off", null, 120 + 100 * i, 50, -6);
				b.ItemPush = new bool[3];
				b.UpScreenCloseBtn = Sprite ("UpScreenCloseBtn", "close_btn", null, 600, 60, -80, true).gameObject;
				b.Shining = Obj ("Shining", StageSet [0], 0, -200, -2);
				// the gadgets: toilet with lever and water, desks, sheets, ceiling
				b.leverSprite = Sprite ("Lever", "main_lever", StageSet [1], 150, 0, -2, true);
				b.WaterSprite = Sprite ("Water", "main_water", StageSet [1], 0, -50, -2);
				// The water starts fully transparent.
				b.WaterSprite.color = new Color (1, 1, 1, 0);
				b.ToiletCoverSprite = Sprite ("ToiletCover", "main_toilet_close", StageSet [1], 0, -100, -3, true);
				b.DeskOpenSprite = new[] { Sprite ("Desk1", "main_desk_1", StageSet [2], -150, 45, -2, true), Sprite ("Desk2", "main_desk_2", StageSet [2], 150, 45, -2, true) };
				b.SheetsSprite = Sprite ("Sheets", "main_sheets_nomal", StageSet [3], 0, -100, -2);
				Sprite ("SheetsTop", "sheets_top_area", StageSet [3], 0, -50, -3, true);
				Sprite ("SheetsBotom", "sheets_botom_area", StageSet [3], 0, -150, -3, true);
				b.Ceiling = Sprite ("Ceiling", "main_ceiling_open", StageSet [2], 0, 400, -2).gameObject;
				b.Ceiling.SetActive (false);
				Sprite ("CeilingShadow", "main_ceiling_shadow", StageSet [2], 0, 400, -2, true);
			});
			Sprite ("NumberInputSS", "number_input_nomal", StageSet [0], 150, 0, -1);

			// the item slots
			ItemManagerObj = Obj ("ItemManager");
			Items = Add<ItemManager> (ItemManagerObj, m => {
				m.Manager = Manager;
				m.BtnManager = BtnManagerObj;
				m.UseItemSprite = new tk2dSprite[3];
				for (int i = 0; i < 3; i++) {
					// The slots share the frames' positions, with colliders present but off and
					// renderers disabled, so an empty slot neither shows nor takes a tap.
					m.UseItemSprite [i] = Sprite ("ItemSlot" + (i + 1), "item_empty", null, 120 + 100 * i, 50, -7, true, false);
					m.UseItemSprite [i].renderer.enabled = false;
				}
			});

			// the door, the clear and the fade
			GameObject clearObj = Sprite ("ClearObj", "clear_area", StageSet [0], 0, 0, -3, true, false).gameObject;
			if (newFade) {
				tk2dSprite bg = Sprite ("Bg", "fade_bg", null, -1000, 480, -49, true);
				bg.renderer.enabled = false;
				bg.color = new Color (1, 1, 1, 0);
				Fade = Sprite ("NewFadeIn", "fade_0", null, 320, 480, -48).gameObject;
				Add<NewFadeIn> (Fade, f => {
					// NewFadeIn's animation has a single frame: its own sprite.
					f.FadeAnime = new[] { Fade.GetComponent<tk2dSprite> () };
					f.BarManager = BarManagerObj; f.StageManager = stageManager; f.Bg = bg.gameObject;
				});
			} else {
				Fade = Sprite ("Fadein", "fade_black", null, 320, 480, 10).gameObject;
				// The old-style fade starts with its renderer off.
				Fade.renderer.enabled = false;
				Add<Fadein> (Fade, f => { f.StageManager = stageManager; f.AdWebViewIcon = icon; });
			}
			// Added after the branch so ClearObj gets whichever fade was built.
			Add<ClearObj> (clearObj, c => c.FadeInAnime = Fade);
			DoorObj = Sprite ("Door", "main_door_close", StageSet [0], 0, 0, -2, true).gameObject;
			// The AudioSource is added first, so it is already on the door when Door is added and
			// given its three clips.
			Add<AudioSource> (DoorObj);
			Add<Door> (DoorObj, d => {
				d.Manager = Manager; d.BtnManager = BtnManagerObj; d.ClearObj = clearObj;
				d.DoorOpen = Clip ("door_open"); d.DoorBatu = Clip ("door_batu"); d.KeyOpen = Clip ("key_open");
			});

			// the secret items shown in the room, and the banner of a first pickup
			EscapeManagerObj = Obj ("EscapeManager");
			Add<EscapeManager> (EscapeManagerObj, e => {
				e.Manager = Manager; e.ItemManager = ItemManagerObj;
				for (int i = 0; i < 5; i++) {
					// Five secret items at x 100 to 500 along y 920, with colliders off and
					// inactive. SecretItem is filled by index, so EscapeManager must create it
					// with at least five entries.
					e.SecretItem [i] = Sprite ("Collection" + (i + 1), "secret_item_" + (i + 1), null, 100 + 100 * i, 920, -8, true, false).gameObject;
					e.SecretItem [i].SetActive (false);
				}
			});
			Sprite ("CollectionGet", "collection_get", null, 500, 700, -90);
			GameObject mouse = Sprite ("Mouse", "mouse", StageSet [1], 200, -300, -3, true).gameObject;
			mouse.AddComponent<tk2dSpriteAnimator> ();
			mouse.AddComponent<Mouse> ();

			// StageManager is added last, once everything exists. NextStageNo is stageNo + 1, so
			// stage 10 gives 11.
			Add<StageManager> (stageManager, s => { s.StageNo = stageNo; s.NextStageNo = stageNo + 1; s.AdWebViewicon = icon; });
		}

		/// <summary>A close-up under stage_gimmic, with its back button (tag BackBtn).</summary>
		public GameObject CloseUp (string name)
		{
			// The art is the lower-cased name, so "ClockUp" shows "clockup". The back button is
			// the close-up's first child, which Stage10 later reaches with GetChild(0).
			GameObject up = Sprite (name, name.ToLower (), Gimmic, 0, 0, 0).gameObject;
			Sprite (name + "Back", "back_btn", up, 0, 0, -1, true).gameObject.tag = "BackBtn";
			return up;
		}

		/// <summary>An item in the room, found by its name "Item" + n.</summary>
		public tk2dSprite Item (int n, string art, GameObject parent = null, bool colliderOn = true)
		{
			// By default an item sits in view 0 at (-100, -150) with an enabled collider; several
			// items share this spot.
			return Sprite ("Item" + n, art, parent ?? StageSet [0], -100, -150, -3, true, colliderOn);
		}

		/// <summary>A secret item to pick up (send EscapeManager AddItem n).</summary>
		public GameObject SecretItem ()
		{
			// Always placed in view 1 at (200, -300), the mouse's spot; a stage may move it
			// afterwards.
			return Sprite ("SecretItem", "secret_item", StageSet [1], 200, -300, -4, true).gameObject;
		}

		/// <summary>
		/// Sets the private fields through reflection: NumberCnt becomes ten zeros and
		/// ClearCheckCnt the digits as given. Stage1 passes 4, 6, 1 for its code 1-6-4. If a
		/// Manager lacks either field, GetField returns null and Set throws.
		/// </summary>
		public static void Code (Component manager, params int[] lastTypedFirst)
		{
			Set (manager, "NumberCnt", new int[10]);
			Set (manager, "ClearCheckCnt", lastTypedFirst);
		}
	}
}
