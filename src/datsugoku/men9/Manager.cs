/*
 * Runs a stage built around kanshu, four screws, a mirror, a memo, a calendar and a prisoner, plus
 * single-code keypad and zoom handling. GoAway walks kanshu off and starts a shine that repeats
 * until CoinGet. While coin_up is on, the remaining screws can be tapped, and the fourth freed
 * screw releases Mirror. MirrorOut shows Prisoner and later unlocks the memo. PrisonerTalk reveals
 * GunPowder while the coin is in use. Opening RackUp lets Update flip the calendar once the
 * device's z acceleration passes 0.7. Movement uses Go.to tweens and fades use the GoAlpha0
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace datsugoku.men9
{
	/// <summary>
	/// UI管理
	/// </summary>
	public class Manager : MonoBehaviour
	{
		/// <summary>
		/// 脱出確認
		/// </summary>
		private const int ClearFlag = 164;
		
		
		
		/// <summary>
		/// 扉のオブジェクト
		/// </summary>
		public GameObject KeyLock;
		public GameObject Door;

		/// <summary>
		/// ステージの親オブジェクトを格納する配列
		/// </summary>
		public GameObject[] StageSet;

		/// <summary>
		/// ギミックの格納
		/// </summary>
		public GameObject stage_gimmic;

		/// <summary>
		/// managerを格納する場所たち
		/// </summary>
		public GameObject BtnManager;
		public GameObject ItemManager;
		public GameObject EscapeManager;

		private GameObject[] stage_gimmic_obj;
		private Vector3[] StagePos;
		private Vector3 KeyLockPos;
		private Vector3[] gimmic_pos;

		/// <summary>
		/// タッチ確認用
		/// </summary>
		public int TouchFlag;

		/// <summary>
		/// テンキー入力を配列に格納
		/// </summary>
		public int[] NumberCnt;
		/// <summary>
		/// キー入力されているか判定する用
		/// </summary>
		public int CheckCnt;
		/// <summary>
		/// クリア入力確認
		/// </summary>
		public int GoCnt;
		/// <summary>
		/// クリア値格納
		/// </summary>
		public int[] ClearCheckCnt;
		/// <summary>
		/// 入力検査用
		/// </summary>
		public int NumberSize;
		public int BtnSize;

		private bool StageStat = true;
		public string UpScreenGimmic = string.Empty;

		enum Flgs
		{
			DoorOpen,
			KeyOpen,

			max,
		}

		private Flag<Flgs> testFlg = new Flag<Flgs>(Flgs.max);

		public GameObject kanshu;
		public GameObject[] Screws;
		/// <summary>
		/// Screws finished so far; reaching four frees Mirror.
		/// </summary>
		public int ScrewCount;
		/// <summary>
		/// Set once all four screws are done, after which coin_up keeps every screw collider off.
		/// </summary>
		public bool ScrewFinFlag;
		public tk2dSprite Calender;

		/// <summary>
		/// True while RackUp is zoomed and the calendar is unflipped; Update polls the
		/// accelerometer only then.
		/// </summary>
		public bool CalenderUpFlag;
		/// <summary>
		/// Set once the calendar has flipped, which stops UpScreen from arming the check again.
		/// </summary>
		public bool CalenderFlip;
		/// <summary>
		/// Ends the repeating ShiningAnime once set.
		/// </summary>
		public bool CoinGetFlag;

		public GameObject Shining;
		public GameObject ShiningAnimeObj;
		public GameObject Mirror;
		public GameObject MirrorSS;
		public GameObject Memo;
		public GameObject MemoSS;

		/// <summary>
		/// Toggled by coin_up; gates screw taps and PrisonerTalk, and MirrorOut clears it.
		/// </summary>
		public bool CoinUseFlag;
		public bool MemoUpStateFlag;
		public GameObject Prisoner;
		public tk2dSprite PrisonerUp;
		public tk2dSprite Talk;
		public GameObject GunPowder;




		/// <summary>
		/// Start
		/// </summary>
		private void Start()
		{
			//KeyLockPosに座標を格納
			KeyLockPos = KeyLock.transform.position;
			//NumberSizeに配列の数値を代入(暗証番号の入力に制限を作る)
			NumberSize = int.Parse(NumberCnt.Length.ToString());
			BtnSize = int.Parse(ClearCheckCnt.Length.ToString());
			
			var gimmicSize = stage_gimmic.transform.GetChildCount();
			stage_gimmic_obj = new GameObject[gimmicSize];
			gimmic_pos = new Vector3[gimmicSize];
			for (var i = 0 ; i < gimmicSize; i++)
			{
				stage_gimmic_obj[i] = stage_gimmic.transform.GetChild(i).gameObject;
				gimmic_pos[i] = stage_gimmic_obj[i].transform.position;
			}

			TouchFlag = 0;
			
			StagePos = new Vector3[StageSet.Length];
			for (var i = 0 ; i < StageSet.Length ; i++)
			{
				StagePos[i] = StageSet[i].transform.localPosition;
			}

			// Every progress flag starts false at Start, whatever the Inspector held.
			CoinGetFlag = false;
			CalenderUpFlag = false;
			CalenderFlip = false;
			CoinUseFlag = false;
			MemoUpStateFlag = false;
			ScrewFinFlag = false;
		}

		/// <summary>
		/// Does work each frame only while CalenderUpFlag is set.
		/// </summary>
		private void Update() {
			if(CalenderUpFlag){
				FlipCalender();
			}
		}

		private void GoAway () {
			// The collider goes off first so kanshu can't be tapped during the walk. It then
			// tweens 400 units to the right over two seconds, after which it is deactivated, the
			// shine loop starts and sound 27 plays.
			kanshu.collider.enabled = false;
			tk2dSpriteAnimator animator = kanshu.GetComponent<tk2dSpriteAnimator> ();
			animator.Play ("kanshu_walk");
			Go.to(kanshu.transform, 2.0f, new GoTweenConfig ()
			      .position (new Vector3 (kanshu.transform.position.x + 400.0f, kanshu.transform.position.y, kanshu.transform.position.z), false)
			          .onComplete (c =>{
							kanshu.SetActive (false);
							StartCoroutine (ShiningAnime ());
							SoundManager.Instance.PlaySE(27, false);
						}));
		}

		private IEnumerator ShiningAnime(){
			Shining.SetActive(true);
			// ShiningAnimeObj grows to full scale in 0.2 s, then its completion callback shrinks x
			// and y back to zero over another 0.2 s.
			Go.to (ShiningAnimeObj.transform, 0.2f, new GoTweenConfig()
				   .scale( new  Vector3( 1.0f, 1.0f, 1.0f ), false)
				   .onComplete(c => {
						Go.to (ShiningAnimeObj.transform, 0.2f, new GoTweenConfig()
				   							.scale( new  Vector3( 0.0f, 0.0f, 1.0f ), false));
			}));
			// After each 1.5 s wait a new run starts, unless CoinGetFlag is set, which ends the
			// loop at that check.
			yield return new WaitForSeconds (1.5f);
			if(!CoinGetFlag){
				StartCoroutine (ShiningAnime ());
			}
		}

		private void CoinGet () {
			// Sets the flag that ends the shine loop, gives item 1 through ItemManager and closes
			// the CoinUp view.
			CoinGetFlag = true;
			ItemManager.SendMessage ("ItemGet", 1);
			BackBtnOnMouseDown ("CoinUp");
		}

		private void MemoGet () {
			// Gives item 2, hides MemoSS and closes the MirrorUp view.
			ItemManager.SendMessage ("ItemGet", 2);
			MemoSS.SetActive (false);
			BackBtnOnMouseDown ("MirrorUp");
		}

		private void coin_up () {
			// Each call toggles the coin; the screws still shown can be tapped only while it is
			// selected and before all four are out.
			CoinUseFlag = !CoinUseFlag;
			if (CoinUseFlag && !ScrewFinFlag) {
				foreach (var Screw in Screws) {
					Screw.collider.enabled = Screw.renderer.enabled;
				}
			} else {
				foreach (var Screw in Screws) {
					Screw.collider.enabled = false;
				}
			}
		}

		private void FlipCalender () {
			// Only the z axis is read. Above 0.7 the calendar shows its second sprite, and
			// clearing CalenderUpFlag stops further polling.
			float z = Input.acceleration.z;
			if (z > 0.7f) {
				SoundManager.Instance.PlaySE (25, false);
				Calender.SetSprite ("calendar_up_2");
				CalenderFlip = true;
				CalenderUpFlag = false;
			}
		}

		private void st9_memo () {
			// Turning the memo on first returns each stage_gimmic child and KeyLock to its start
			// position, then zooms MemoUp. Each of those calls also plays the back sound and sends
			// ScaleUpStat, and UpScreen's message comes last.
			MemoUpStateFlag = !MemoUpStateFlag;
			if ( MemoUpStateFlag ) {
				for ( var i = 0; i < stage_gimmic_obj.Length; i++ ) {
					BackBtnOnMouseDown( stage_gimmic_obj[i].name );
				}
				BackBtnOnMouseDown("KeyLock");
				UpScreen( "MemoUp" );
			} else {
				BackBtnOnMouseDown("MemoUp");
			}
		}

		private void TapScrew(int ScrewNum) {
			// ScrewNum starts at 1, so TapScrew(1) works on Screws[0]. Its collider goes off at
			// once so it can't be tapped again mid-turn.
			SoundManager.Instance.PlaySE (26, false);
			Screws [ScrewNum - 1].collider.enabled = false;
			// The turn adds 180 degrees on z over 0.6 s and runs four times; only then does the
			// screw fade and count.
			Go.to(Screws [ScrewNum - 1].transform, 0.6f, new GoTweenConfig ()
			      .rotation (new Vector3 (0f, 0f, Screws [ScrewNum - 1].transform.eulerAngles.z + 180.0f), false)
			          .setIterations(4)
			              .onComplete( c=> {
								tk2dSprite screwSprite = Screws[ScrewNum -  1].GetComponent<tk2dSprite> ();
								StartCoroutine (GoAlpha0 (screwSprite, 0.5f, () => {
								}));
								ScrewCount++;
								
								// At the fourth screw, Mirror becomes tappable and ScrewFinFlag is
								// set. Mirror is shifted 50 right and 20 down in local space and
								// rotated a further 350 degrees on z.
								if( ScrewCount == 4) {
									Debug.Log("asdoiadsoiadsoi");
									Mirror.collider.enabled = true;
									ScrewFinFlag = true;
									Mirror.transform.localPosition = new Vector3(Mirror.transform.localPosition.x + 50,Mirror.transform.localPosition.y - 20,Mirror.transform.localPosition.z);
									Mirror.transform.eulerAngles = new Vector3 
										(Mirror.transform.eulerAngles.x, Mirror.transform.eulerAngles.y, Mirror.transform.eulerAngles.z + 350.0f);
								}
							}));
		}

		public IEnumerator GoAlpha0 (tk2dSprite sprite, float sec, System.Action cb)
		{
			float aTime = 0.0f;
			while ( aTime < sec ) {
				// Time advances at half speed, so the fade lasts twice sec: with sec 0.5, alpha
				// falls from 1 to 0 over about one second.
				aTime += Time.deltaTime / 2.0f;
				sprite.color = new Color( sprite.color.r, sprite.color.g, sprite.color.b, 1.0f - aTime / sec );
				yield return 0;
			}
			// After the fade the renderer is hidden and cb runs if given; the final two-second
			// wait only delays the coroutine's end.
			sprite.renderer.enabled = false;
			if ( cb != null ) {
				cb();
			}
			yield return new WaitForSeconds( 2.0f );
		}

		public IEnumerator MirrorOut () {
			// Removes Mirror, uses item 1, clears CoinUseFlag and shows Prisoner; the memo
			// colliders turn on one second later.
			Mirror.SetActive ( false );
			ItemManager.SendMessage ("UseItem", 1);
			CoinUseFlag = false;
			Prisoner.SetActive ( true );
			MirrorSS.SetActive ( false );
			yield return new WaitForSeconds( 1.0f );
			Memo.collider.enabled = true;
			MemoSS.collider.enabled = true;
		}

		private void PrisonerTalk () {
			// Works only while CoinUseFlag is set; GunPowder appears only if an active object
			// named SecretItem exists.
			if ( CoinUseFlag ) {
				PrisonerUp.SetSprite ("shujin_2");
				Talk.SetSprite ("talk_b");
				if ( GameObject.Find ( "SecretItem" ) ) {
					GunPowder.renderer.enabled = true;
					GunPowder.collider.enabled = true;
				}
			}
		}

		private void GunPowderGet () {
			// Ends interaction with Prisoner, removes the coin_up view and frame through
			// ItemManager and adds item 4 through EscapeManager.
			Prisoner.collider.enabled = false;
			ItemManager.SendMessage ( "UseItemViewDisable", "coin_up" );
			ItemManager.SendMessage ( "UseItemFrameDisable", "coin_up" );
			EscapeManager.SendMessage ( "AddItem", 4 );
		}




		/// <summary>
		/// ボタン識別
		/// </summary>
		/// <param name="Btn_num"></param>
		private void BtnOnMouseDown(int Btn_num)
		{
			TouchFlag = Btn_num;
		}

		/// <summary>
		/// もし、値が正しかったら
		/// </summary>
		private void GoBtnOnMouse()
		{
			// The entry and ClearCheckCnt are compared index by index, both with the newest digit
			// first. Any mismatch clears the entry and stops.
			if (CheckCnt == BtnSize)
			{
				for (var i = 0; i < CheckCnt; i++)
				{
					if (NumberCnt[i] == ClearCheckCnt[i])
					{
						GoCnt++;    // 正解数
					}
					else
					{
						// 登録したナンバー削除
						for (int I = 0; I <= CheckCnt; I++)
						{
							NumberCnt[I] = 0;   //	ナンバーの登録数
						}
						CheckCnt = 0;   // 押されている番号の数
						GoCnt = 0; // 正解数のリセット
						BtnManager.SendMessage("Error");
						return;
					}
				}
				if (GoCnt == CheckCnt)
				{
					Door.SendMessage("ClearState", true);
					BtnManager.SendMessage("ClearFlgOn");
					Debug.Log("OKOK");
				}
			}

			else
			{
				// 入力未完了
				for (var I = 0; I < BtnSize; I++)
				{
					// A wrong-length entry is wiped over BtnSize slots, sound 3 plays and Error is
					// reported.
					NumberCnt[I] = 0; //	ナンバーの登録数
				}
				CheckCnt = 0; // 押されている番号の数
				GoCnt = 0;
				SoundManager.Instance.PlaySE(3, false);
				BtnManager.SendMessage("Error");
				return;
			}
		}

		private void NumBtn(int BtnNum)
		{
			// Accepts up to ten digits; older digits move up a slot so the new one sits at index
			// 0, so NumberCnt needs ten elements.
			if (CheckCnt <= 9)
			{
				for (int I = 9; I > 0; I--)
				{
					if (CheckCnt >= I)
					{
						NumberCnt[I] = NumberCnt[I - 1];
					}
				}
				NumberCnt[0] = BtnNum;
				
				CheckCnt++;
			}
		}

		private void ClearBtn()
		{
			if (CheckCnt > 0)
			{
				// Removes the newest digit by moving each slot one place toward index 0.
				for (int I = 0; I < 9; I++)
				{
					if (CheckCnt >= I)
					{
						NumberCnt[I] = NumberCnt[I + 1];
					}
				}
				CheckCnt--;
			}
		}
		
		private void DoorNg()
		{
			UpScreenGimmic = "KeyLock";
			SoundManager.Instance.PlaySE(1, false);
			KeyLock.transform.position = new Vector3(StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z);
		}
		private void StageCenter(bool stat)
		{
			if (!stat)
			{	// 戻る
				StageStat = true;
			}
			else if (stat)
			{	// 拡大
				StageStat = false;		
			}
		}

		private void ItemGet(int ItemNum)
		{
			// ItemGet(3) hides the active object named Item3.
			GameObject.Find("Item" + ItemNum).SetActive(false);
		}

		private void UpScreen( string UpScreenName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE( 1, false );
			BtnManager.SendMessage("ScaleUpStat", false);

			// Opening RackUp arms the accelerometer check in Update unless the calendar has
			// already flipped.
			if (UpScreenName == "RackUp" && !CalenderFlip) {
				CalenderUpFlag = true;
			} 

			for ( var i = 0; i < stage_gimmic_obj.Length; i++ ) 
			{
				if ( UpScreenName == stage_gimmic_obj[i].name )
				{
					// Zoomed gimmicks sit at the center x and y with depth -70; KeyLock keeps its
					// own depth.
					stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x, StagePos[0].y, -70f);
					break;
				} 
				else if ( UpScreenName == "KeyLock" ) 
				{
					
					KeyLock.transform.position = new Vector3(StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z);
					break;
				}
			}
		}

		private void BackBtnOnMouseDown( string BackBtnName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE( 0, false );
			BtnManager.SendMessage("ScaleUpStat", true);
			// Closing RackUp stops the accelerometer polling even if no flip happened.
			if (BackBtnName == "RackUp") {
				CalenderUpFlag = false;
			}
			for ( var i = 0; i < stage_gimmic_obj.Length; i++ ) 
			{
				if ( BackBtnName == stage_gimmic_obj[i].name )
				{
					// Restores the position recorded in Start for this child.
					stage_gimmic_obj[i].transform.position = gimmic_pos[i];
					break;
				} 
				else if ( BackBtnName == "KeyLock" )
				{
					
					KeyLock.transform.position = KeyLockPos;
					break;
				}
			}
		}
	}
}
