/*
 * Drives the room screen's interactive props: arrow buttons that swap between four stage views, a
 * ten-key lock pad, item-frame selection, and toggles for the toilet, desks, sheets, ceiling and
 * top-screen close button. Most private methods have no caller in this class and are reached by
 * name through SendMessage; Door, for one, sends ScaleUpStat. Several methods pass their result on
 * to the Manager object the same way. The current view is kept both in StagetState and in the
 * static Constans.Stage state. The move methods read the old view before switching, so StageMove
 * can swap old and new positions. Typed digits live as spawned objects in Number, counted by
 * NumberCnt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Constans;
using System.Linq;

public class BtnManager : MonoBehaviour
{
		/// <summary>
		/// Receives the keypad, back and enter results by SendMessage.
		/// </summary>
		public GameObject Manager;

		/// <summary>
		/// Indexed by the Constans.Stage values 0 to 3.
		/// </summary>
		public GameObject[] StageSet;

		/// <summary>
		/// Local copy of the static stage state, refreshed after each move so the next switch sees
		/// the view that was current before that move.
		/// </summary>
		public int StagetState;

		/// <summary>
		/// Starts at 0; UseItemFrame treats 0 and 3 alike.
		/// </summary>
		private int ItemSelectMode;

		/// <summary>
		/// One template per digit, indexed by digit value; Number holds the spawned copies in slots
		/// 0 to NumberCnt-1.
		/// </summary>
		public GameObject[] NumberClone = new GameObject[10];
		public GameObject[] Number = new GameObject[10];

		private Vector3 TempCenterPos;

		public tk2dSprite[] BtnSpriteArray;
		/// <summary>
		/// Indexed by digit value, so key N uses slot N-1.
		/// </summary>
		public tk2dSprite[] KeyLockBtnSprite = new tk2dSprite[10];
		public tk2dSprite[] KeyLockBtnBaseSprite = new tk2dSprite[10];
		public tk2dSprite[] ItemUseFocus;
		public tk2dSprite[] DeskOpenSprite = new tk2dSprite[2];
		public tk2dSprite[] Btn;
		public tk2dSprite GoBtn;
		public bool[] BtnBoolArray;
		/// <summary>
		/// One pressed flag per item frame; single and switch selection inspect only the first
		/// three.
		/// </summary>
		public bool[] ItemPush;
		/// <summary>
		/// While true, MoveBtn and UpMoveBtn change nothing, though they still play their sound.
		/// </summary>
		public bool ScaleUp;
		public bool NumberInput;
		public bool GoBtnPush;
		/// <summary>
		/// Chooses between an instant swap of views and a tween in StageMove.
		/// </summary>
		public bool slide_on_flag;

		public tk2dSprite MenubarSprite;
		public bool MenubarFlg;

		public tk2dSprite MenubarBtnSprite;

		public GameObject testBg;

		/// <summary>
		/// Number of digits on the pad display, from 0 up to 10.
		/// </summary>
		public int NumberCnt;

		public GameObject KeyLockBody;

		public tk2dSprite ClearBtnSprite;
		public tk2dSprite ClearBtnBaseSprite;
		public tk2dSprite EnterBtnSprite;
		public tk2dSprite EnterBtnBaseSprite;
		public tk2dSprite NumBerInputSprite;

		public tk2dSprite leverSprite;
		public tk2dSprite WaterSprite;

		public tk2dSprite ToiletCoverSprite;
		private bool ToiletCoverflg;
		
		public tk2dSprite SheetsSprite;
		private bool Sheet1flg;
		private bool Sheet2flg;

		private bool Ceilingflg;

		public GameObject Ceiling;
		public GameObject Shining;

		private int btn_flag;

		public GameObject UpScreenCloseBtn;

		/// <summary>
		/// Home position restored by ActiveCloseBtn after UpScreenCloseBtnMove has moved the button
		/// away.
		/// </summary>
		private Vector3 UpScreenCloseBtnBasePos;

		private GameObject BarManager;

		private GameObject MenuBtn;

		private NendAdIcon nendadicon;
		private NendAdIcon nendadicon2;

		void Awake ()
		{
				// Taken before any move, so StageSet[0]'s starting world position becomes the
				// centre every later view is placed on.
				TempCenterPos = StageSet [0].transform.position;

				ItemSelectMode = 0;
				// The static state survives scene loads, so it is forced back to Left here, and
				// the local copy is read from it.
				Constans.Stage.SetStageState (Constans.Stage.Left);
				StagetState = Constans.Stage.GetStageState ();

                // Both ad icon objects must exist and be active at Awake, because GameObject.Find
                // returns null otherwise and the GetComponent call then fails.
                nendadicon = GameObject.Find("AdNendIcon").GetComponent<NendAdIcon>();
                nendadicon2 = GameObject.Find("AdNendIcon2").GetComponent<NendAdIcon>();

                this.BarManager = GameObject.Find("BarManager");
                this.MenuBtn = GameObject.Find("MenuBtn");

                UpScreenCloseBtnBasePos = UpScreenCloseBtn.transform.position;

                GameObject[] backbtnObj = GameObject.FindGameObjectsWithTag("BackBtn");

                List<GameObject> backbtn = new List<GameObject>();

                // Every back button gets the same local x and y (228, 382) and keeps its own z.
                foreach (GameObject t in backbtnObj.OrderBy(t => t.name))
                {
                    backbtn.Add(t);
                }

                for (int i = 0; i < backbtn.Count; i++)
                {
                    backbtn[i].transform.localPosition = new Vector3(228, 382, backbtn[i].transform.localPosition.z);
                }
		}

		void Start ()
		{
				btn_flag = 0;
				Singleton<SoundManager>.Instance.PlayBGM ((int)SoundManager.BGM.Main, false);
		}

		void Update ()
		{
		}

		private void ItemBtnOnMouseDown ()
		{

		}

		private void BackBtnOnMouseDown (string arg_backbtn_name)
		{
				Manager.SendMessage ("BackBtnOnMouseDown", arg_backbtn_name);
		}

		/// <summary>
		/// KeyNumber is 1-based. Key 1 lights sprite number_0 and spawns NumberClone[0]. The key is
		/// highlighted for 0.12 s before the digit is added.
		/// </summary>
		private IEnumerator BtnOnMouseDown (int KeyNumber)
		{
				KeyLockBtnSprite [KeyNumber - 1].SetSprite ("number_" + (KeyNumber - 1) + "_on");
				KeyLockBtnBaseSprite [KeyNumber - 1].SetSprite ("number_base_on");

				yield return new WaitForSeconds (0.12f);

				KeyLockBtnSprite [KeyNumber - 1].SetSprite ("number_" + (KeyNumber - 1));
				KeyLockBtnBaseSprite [KeyNumber - 1].SetSprite ("number_base");

				// A new digit always appears at local (110, 170), and each earlier digit moves 25
				// left. With two digits at 85 and 110, a third spawns at 110 and the others move
				// to 60 and 85. Ten digits fill the display.
				if (NumberCnt <= 9) {
						NumberCnt++;
						Number [NumberCnt - 1] = (GameObject)Instantiate (NumberClone [KeyNumber - 1]);
						Number [NumberCnt - 1].transform.parent = KeyLockBody.transform;
						Number [NumberCnt - 1].transform.localPosition = new Vector3 (110, 170, -1);

						for (int i = 0; i < NumberCnt - 1; i++) {
								Number [i].transform.localPosition = new Vector3 (Number [i].transform.localPosition.x - 25, Number [i].transform.localPosition.y, Number [i].transform.localPosition.z);
						}
				}

				// Manager learns the 0-based digit even when the display is already full.
				Manager.SendMessage ("NumBtn", (KeyNumber - 1));
		}

		private IEnumerator Clear ()
		{
				ClearBtnSprite.SetSprite ("key_clear_on");
				ClearBtnBaseSprite.SetSprite ("key_ec_base_on");
				yield return new WaitForSeconds (0.12f);
				ClearBtnSprite.SetSprite ("key_clear");
				ClearBtnBaseSprite.SetSprite ("key_ec_base");

				// Removes the newest digit and moves the rest 25 right, undoing the shift made
				// when it was added.
				if (NumberCnt > 0) {
						Destroy (Number [NumberCnt - 1]);
						for (int i = 0; i < NumberCnt - 1; i++) {
								Number [i].transform.localPosition = new Vector3 (Number [i].transform.localPosition.x + 25, Number [i].transform.localPosition.y, Number [i].transform.localPosition.z);
						}
						NumberCnt--;
				}

				if (NumberCnt == 0) {
						Destroy (Number [NumberCnt]);
				}
				// Sent on every press, even with nothing to clear.
				Manager.SendMessage ("ClearBtn");
		}

		/// <summary>
		/// Flashes the enter key for 0.12 s, then leaves checking the code to Manager.
		/// </summary>
		private IEnumerator GoBtnOnMouseDown ()
		{
				EnterBtnSprite.SetSprite ("key_enter_on");
				EnterBtnBaseSprite.SetSprite ("key_ec_base_on");

				yield return new WaitForSeconds (0.12f);

				EnterBtnSprite.SetSprite ("key_enter");
				EnterBtnBaseSprite.SetSprite ("key_ec_base");

				Manager.SendMessage ("GoBtnOnMouse");
		}

		/// <summary>
		/// Turns off the colliders of all ten keys and of the clear and enter keys, and nothing in
		/// this class turns them back on. It removes every digit slot and shows the open sprite on
		/// the pad and on the separate NumberInputSS sprite.
		/// </summary>
		private void ClearFlgOn ()
		{
				Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.LockOpen,false);
				for (int i = 0; i <= 9; i++) {
						KeyLockBtnBaseSprite [i].collider.enabled = false;
						Destroy (Number [i]);
				}

				ClearBtnBaseSprite.collider.enabled = false;
				EnterBtnBaseSprite.collider.enabled = false;
				NumBerInputSprite.SetSprite ("number_input_open");
				tk2dSprite NumberInputSS = GameObject.Find ("NumberInputSS").GetComponent<tk2dSprite> ();
				NumberInputSS.SetSprite ("number_input_open");
		}

		private IEnumerator Error ()
		{
				Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.Error,false);
				// Resets the count before removing all ten slots, so the next key press starts
				// again at the rightmost position.
				NumberCnt = 0;
				for (int i = 0; i <= 9; i++) {
						Destroy (Number [i]);
				}
				NumBerInputSprite.SetSprite ("number_input_error");
				yield return new WaitForSeconds (0.5f);
				NumBerInputSprite.SetSprite ("number_input_nomal");
		}

		/// <summary>
		/// The lever's collider stays off for the whole 5 s flush so it cannot be started again
		/// midway.
		/// </summary>
		private IEnumerator Toiletwash ()
		{
				// Tilts the lever 20 degrees for the length of the flush.
				leverSprite.transform.localEulerAngles = new Vector3 (0, 0, 20);
				leverSprite.collider.enabled = false;
				// The fades advance by half of deltaTime, so a 1 s fade takes about 2 s. After the
				// 3 s wait, the water has been fully shown for about 1 s before fading out. The 2
				// s wait then covers the fade-out.
				StartCoroutine (GoAlpha255 (WaterSprite, 1, () => {
						;
				}));

				yield return new WaitForSeconds (3f);
				StartCoroutine (GoAlpha0 (WaterSprite, 1, () => {
						;
				}));

				yield return new WaitForSeconds (2f);
				leverSprite.transform.localEulerAngles = new Vector3 (0, 0, 0);
				leverSprite.collider.enabled = true;
		}

		/// <summary>
		/// Each call flips the cover between its open and closed sprites.
		/// </summary>
		void ToiletCover ()
		{
				if (!ToiletCoverflg) {
						ToiletCoverSprite.SetSprite ("main_toilet_open");
						ToiletCoverflg = true;
				} else {
						if (ToiletCoverflg) {
								ToiletCoverSprite.SetSprite ("main_toilet_close");
								ToiletCoverflg = false;
						}
				}
		}

		/// <summary>
		/// DeskFlgNum is 1-based, 1 or 2. A closed drawer moves to local y -40 and an open one back
		/// to 45, with x and z kept. Other effects are stopped and the desk sound plays on every
		/// call.
		/// </summary>
		void DeskOpen (int DeskFlgNum)
		{
				Singleton<SoundManager>.Instance.StopAllSE ();
				Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.DeskOpen,false);
				if (DeskOpenFlg [DeskFlgNum - 1] == false) {
						DeskOpenSprite [DeskFlgNum - 1].transform.localPosition = new Vector3 (DeskOpenSprite [DeskFlgNum - 1].transform.localPosition.x, -40, DeskOpenSprite [DeskFlgNum - 1].transform.localPosition.z);
						DeskOpenFlg [DeskFlgNum - 1] = true;
				} else if (DeskOpenFlg [DeskFlgNum - 1] == true) {
						DeskOpenSprite [DeskFlgNum - 1].transform.localPosition = new Vector3 (DeskOpenSprite [DeskFlgNum - 1].transform.localPosition.x, 45, DeskOpenSprite [DeskFlgNum - 1].transform.localPosition.z);
						DeskOpenFlg [DeskFlgNum - 1] = false;
				}
		}

		/// <summary>
		/// Both start false, meaning both desks begin in the y 45 position.
		/// </summary>
		private bool[] DeskOpenFlg = new bool[2];

		/// <summary>
		/// Sheets 1 and 2 are two alternative changes to one sprite. Each starts only from
		/// main_sheets_nomal. While one holds, the other sheet object's collider is off, so the
		/// other change cannot begin. Repeating the same number restores the plain sprite and that
		/// collider.
		/// </summary>
		void SheetsChange (int Sheets)
		{
				Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.Sheets,false);
				if (Sheets == 1) {
						if (Sheet1flg == false && SheetsSprite.GetCurrentSpriteDef ().name == "main_sheets_nomal") {
								SheetsSprite.SetSprite ("main_sheets_botm");
								Sheet1flg = true;
								GameObject.Find ("SheetsTop").collider.enabled = false;
						} else if (Sheet1flg == true) {
								SheetsSprite.SetSprite ("main_sheets_nomal");
								Sheet1flg = false;
								GameObject.Find ("SheetsTop").collider.enabled = true;
						}
				}
				if (Sheets == 2) {
						if (Sheet2flg == false && SheetsSprite.GetCurrentSpriteDef ().name == "main_sheets_nomal") {
								SheetsSprite.SetSprite ("main_sheets_top");
								Sheet2flg = true;
								GameObject.Find ("SheetsBotom").collider.enabled = false;
						} else if (Sheet2flg == true) {
								SheetsSprite.SetSprite ("main_sheets_nomal");
								Sheet2flg = false;
								GameObject.Find ("SheetsBotom").collider.enabled = true;
						}
				}
		}

		/// <summary>
		/// Runs once. The flag also keeps GameObject.Find from being called again for CeilingShadow
		/// after it has been deactivated, when it could no longer be found.
		/// </summary>
		private void CeilingOpen ()
		{
				if (Ceilingflg == false) {
						Ceiling.SetActive (true);
						GameObject.Find ("CeilingShadow").SetActive (false);
						Ceilingflg = true;
				}
		}

		/// <summary>
		/// Grows the shine to full scale in 0.2 s and shrinks it to zero in 0.2 s. It restarts
		/// every 1.5 s and keeps looping until the object is disabled or destroyed.
		/// </summary>
		private IEnumerator ShiningAnime ()
		{
				Go.to (Shining.transform, 0.2f, new GoTweenConfig ().scale (new Vector3 (1, 1, 1))
						.onComplete (c => {
								Go.to (Shining.transform, 0.2f, new GoTweenConfig ().scale (new Vector3 (0, 0, 1)));
						})
				);
				yield return new WaitForSeconds (1.5f);
				StartCoroutine (ShiningAnime ());
		}

		/// <summary>
		/// Alpha is sec minus elapsed time, so it starts fully opaque only when sec is 1. Elapsed
		/// time grows by half of deltaTime, so the fade lasts about 2 x sec seconds. Any callback
		/// runs once the loop ends.
		/// </summary>
		public IEnumerator GoAlpha0 (tk2dSprite sprite, float sec, System.Action cb)
		{
				var aTime = 0.0f;
				while (aTime < sec) {
						aTime += (Time.deltaTime / 2);
						sprite.color = new Color (
								sprite.color.r,
								sprite.color.g,
								sprite.color.b,
								sec - aTime
						);
						yield return 0;
				}
				if (cb != null) {
						cb ();
				}
				yield return 0;
		}

		/// <summary>
		/// Alpha rises as elapsed/sec from 0 to 1. Elapsed time grows by half of deltaTime, so sec
		/// 1 takes about 2 s.
		/// </summary>
		public IEnumerator GoAlpha255 (tk2dSprite sprite, float sec, System.Action cb)
		{
				var aTime = 0.0f;
				while (aTime < sec) {
						aTime += (Time.deltaTime / 2);
						sprite.color = new Color (
								sprite.color.r,
								sprite.color.g,
								sprite.color.b,
								aTime / sec
						);
						yield return 0;
				}
				if (cb != null) {
						cb ();
				}
				yield return 0;
		}

		#region ArrowBtn

		/// <summary>
		/// ScaleUp is set to the inverse of stat. False freezes the arrow moves, hides the menu
		/// button and sends ScreenUpAdOff to BarManager; true undoes all three.
		/// </summary>
		private void ScaleUpStat (bool stat)
		{
            ScaleUp = !stat;
            if (!stat)
            {
                this.BarManager.SendMessage("ScreenUpAdOff");
                this.MenuBtn.SetActive(false);
            }
            else
            {
                this.BarManager.SendMessage("ScreenUpAdOn");
                this.MenuBtn.SetActive(true);
            }
		}

		/// <summary>
		/// Horizontal arrow: toggles Left with Right and UpLeft with UpRight. It shows Btn[1] on
		/// the right-hand views and Btn[0] on the left-hand ones.
		/// </summary>
		private void MoveBtn ()
		{
				Singleton<SoundManager>.Instance.StopAllSE();
				Singleton<SoundManager>.Instance.PlaySE((int)SoundManager.SE.Move,false);

				if (ScaleUp == false) {
						// Read before the state changes so StageMove knows which view to move
						// away.
						int PrevTempStagePos = Constans.Stage.GetStageState ();

						switch (StagetState) {
						case Constans.Stage.Left:
								Constans.Stage.SetStageState (Constans.Stage.Right);
								Btn [0].gameObject.SetActive (false);
								Btn [1].gameObject.SetActive (true);
								break;
						case Constans.Stage.Right:
								Constans.Stage.SetStageState (Constans.Stage.Left);
								Btn [0].gameObject.SetActive (true);
								Btn [1].gameObject.SetActive (false);
								break;
						case Constans.Stage.UpLeft:
								Constans.Stage.SetStageState (Constans.Stage.UpRight);
								Btn [0].gameObject.SetActive (false);
								Btn [1].gameObject.SetActive (true);
								break;
						case Constans.Stage.UpRight:
								Constans.Stage.SetStageState (Constans.Stage.UpLeft);
								Btn [0].gameObject.SetActive (true);
								Btn [1].gameObject.SetActive (false);
								break;
						default:
								break;
						}

						StagetState = Constans.Stage.GetStageState ();
						StageMove (PrevTempStagePos);
				}
		}

		/// <summary>
		/// Vertical arrow: toggles Left with UpLeft and Right with UpRight. It shows Btn[3] on the
		/// upper views and Btn[2] on the lower ones.
		/// </summary>
		private void UpMoveBtn ()
		{
				Singleton<SoundManager>.Instance.StopAllSE();
				Singleton<SoundManager>.Instance.PlaySE((int)SoundManager.SE.Move,false);

				if (ScaleUp == false) {
						int PrevTempStagePos = Constans.Stage.GetStageState ();

						switch (StagetState) {
						case Constans.Stage.Left:
								Constans.Stage.SetStageState (Constans.Stage.UpLeft);
								Btn [2].gameObject.SetActive (false);
								Btn [3].gameObject.SetActive (true);
								break;
						case Constans.Stage.Right:
								Constans.Stage.SetStageState (Constans.Stage.UpRight);
								Btn [2].gameObject.SetActive (false);
								Btn [3].gameObject.SetActive (true);
								break;
						case Constans.Stage.UpLeft:
								Constans.Stage.SetStageState (Constans.Stage.Left);
								Btn [2].gameObject.SetActive (true);
								Btn [3].gameObject.SetActive (false);
								break;
						case Constans.Stage.UpRight:
								Constans.Stage.SetStageState (Constans.Stage.Right);
								Btn [2].gameObject.SetActive (true);
								Btn [3].gameObject.SetActive (false);
								break;
						default:
								break;
						}

						StagetState = Constans.Stage.GetStageState ();
						StageMove (PrevTempStagePos);
				}
		}

		/// <summary>
		/// Without sliding, the old view takes the slot the new view had and the new view takes the
		/// centre. Going Left to Right, StageSet[0] moves to StageSet[1]'s place and StageSet[1] to
		/// TempCenterPos. With slide_on_flag set, only StageSet[0] tweens 640 units left over 1.5
		/// s, whatever the target.
		/// </summary>
		private void StageMove (int prevstage)
		{
				if (slide_on_flag == false) {
						StageSet [prevstage].transform.localPosition = StageSet [StagetState].transform.localPosition;						
						StageSet [StagetState].transform.localPosition = TempCenterPos;						
				} else {
						Go.to (StageSet [0].transform, 1.5f, new GoTweenConfig ().localPosition (
								new Vector3 (StageSet [0].transform.localPosition.x - 640, StageSet [0].transform.localPosition.y, StageSet [0].transform.localPosition.z)));
				}
		}

		/// <summary>
		/// A button without a collider is drawn at alpha 0.3; an enabled one at full alpha.
		/// </summary>
		private void MoveBtnAlphaColliderChange (int BtnNum ,bool ColliderFlag)
		{
				float alpha = 1;

				if (ColliderFlag == false) {
						alpha = 0.3f;
				}

				Btn [BtnNum].collider.enabled = ColliderFlag;
				Btn [BtnNum].color = new Color (Btn [0].color.r, Btn [0].color.g, Btn [0].color.b, alpha);
		}

		/// <summary>
		/// True negates Btn[0]'s x scale on each call, so two true calls cancel. False forces x
		/// positive again.
		/// </summary>
		private void MoveBtnDirChange (bool ColliderFlag)
		{
				if (ColliderFlag == true) {
						Btn [0].scale = new Vector3 ((-Btn [0].scale.x),Btn [0].scale.y,Btn [0].scale.z);
				} else {
						Btn [0].scale = new Vector3 (Mathf.Abs (Btn [0].scale.x), Btn [0].scale.y, Btn [0].scale.z);
				}
		}

		#endregion

		#region ItemBtn

		private void SelectMode (int SelectMode)
		{
				ItemSelectMode = SelectMode;
		}

		/// <summary>
		/// ItemFrame is 1-based. Mode 1 uses switch selection, 2 single selection, and any other
		/// value toggles frames independently.
		/// </summary>
		private void UseItemFrame (int ItemFrame)
		{
				switch (ItemSelectMode) {
				case 1:
						SwitchItemSelect (ItemFrame);
						break;
				case 2:
						SingleItemSelect (ItemFrame);
						break;
				case 3:
						MultipleItemSelect (ItemFrame);
						break;
				default:
						MultipleItemSelect (ItemFrame);
						break;
				}
		}

		/// <summary>
		/// 複数選択
		/// </summary>
		/// <param name="ItemFrame">Item frame.</param>
		private void MultipleItemSelect (int ItemFrame)
		{
				if (ItemPush [ItemFrame - 1] == false) {
						ItemUseFocus [ItemFrame - 1].SetSprite ("item_frame_on");
						ItemPush [ItemFrame - 1] = true;
				} else {
						ItemUseFocus [ItemFrame - 1].SetSprite ("item_frame_off");
						ItemPush [ItemFrame - 1] = false;
				}
		}

		/// <summary>
		/// 単一選択
		/// </summary>
		/// <param name="ItemFrame">Item frame.</param>
		private void SingleItemSelect (int ItemFrame)
		{
				// A frame can be lit only while none of the first three is lit. Otherwise the
				// pressed frame is set off, whichever frame is lit.
				if (ItemPush [0] == false && ItemPush [1] == false && ItemPush [2] == false) {
						ItemUseFocus [ItemFrame - 1].SetSprite ("item_frame_on");
						ItemPush [ItemFrame - 1] = true;
				} else {
						ItemUseFocus [ItemFrame - 1].SetSprite ("item_frame_off");
						ItemPush [ItemFrame - 1] = false;
				}
		}

		/// <summary>
		/// switch型(In:ItemFrame)
		/// </summary>
		/// <param name="ItemFrame">Item frame.</param>
		private void SwitchItemSelect (int ItemFrame)
		{
				// Radio behaviour: lighting a frame first turns off any lit frame among the first
				// three, so at most one stays on.
				if (ItemPush [ItemFrame - 1] == false) {
						for (int i = 0; i < 3; i++) {
								if (ItemPush [i]) {
										ItemUseFocus [i].SetSprite ("item_frame_off");
										ItemPush [i] = false;
								}
						}					

						ItemUseFocus [ItemFrame - 1].SetSprite ("item_frame_on");
						ItemPush [ItemFrame - 1] = true;

				} else {
						ItemUseFocus [ItemFrame - 1].SetSprite ("item_frame_off");
						ItemPush [ItemFrame - 1] = false;
				}
		}

		#endregion

		/// <summary>
		/// Hides both ad icons and moves the close button to world (570, 832), keeping its z.
		/// </summary>
		private void UpScreenCloseBtnMove()
		{
            nendadicon.Hide();
            nendadicon2.Hide();

            UpScreenCloseBtn.transform.position = new Vector3(570f, 832, UpScreenCloseBtnBasePos.z);
		}
		
		private void UpScreenCloseBtnOn()
		{
				// After 0.3 s, ActiveCloseBtn puts the button back at its saved position and shows
				// both ad icons again.
				Invoke("ActiveCloseBtn",0.3f);
		}
		
		private void ActiveCloseBtn()
		{
				UpScreenCloseBtn.transform.position = UpScreenCloseBtnBasePos;

                nendadicon.Show();
                nendadicon2.Show();
		}

}
