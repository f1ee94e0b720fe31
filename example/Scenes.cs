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
			case "1st": Stage1 (); break;
			case "AdFuture": AdFuture (); break;
			default: Camera (); break;
			}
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
