/*
 * Drives one escape stage: Start caches the stage's gimmick views and their starting positions,
 * and the other handlers then take keypad presses, item pickups and the zooming of gimmicks into
 * the stage centre and back. Digit presses go through NumBtn and ClearBtn into NumberCnt, with
 * CheckCnt as the fill count, and GoBtnOnMouse checks that buffer against ClearCheckCnt and tells
 * Door and BtnManager the result. Keyflg, flipped by key_up, decides whether DoorNg opens the door
 * or plays the locked sound. UpScreen and BackBtnOnMouseDown rely on the positions cached in
 * Start, so Start must run before either of them.
 */
using UnityEngine;

namespace datsugoku.men1
{
	public class Manager : MonoBehaviour
	{
		public GameObject KeyLock;
		public GameObject Door;
		/// <summary>
		/// Every element's local position is cached, but only element 0 is used, as the point each
		/// zoomed gimmick is moved to.
		/// </summary>
		public GameObject[] StageSet;
		public GameObject stage_gimmic;
		public GameObject BtnManager;
		public GameObject ItemManager;
		public GameObject EscapeManager;

		/// <summary>
		/// Holds the children of stage_gimmic, filled in Start; its indices line up with gimmic_pos
		/// so BackBtnOnMouseDown can restore child i to its own saved position.
		/// </summary>
		private GameObject[] stage_gimmic_obj;
		private Vector3[] StagePos;
		private Vector3 KeyLockPos;
		private Vector3[] gimmic_pos;

		private bool StageStat = true;
		private const int ClearFlag = 164;


		public int TouchFlag;//クリックボタンの情報
		/// <summary>
		/// The newest digit sits at index 0, because NumBtn shifts the older digits up one slot on
		/// each press.
		/// </summary>
		public int[] NumberCnt;//番号ごとに記録
		public int CheckCnt;//何文字打ったかチェック
		public int GoCnt;//番号確認用

		public int[] ClearCheckCnt;//ゲームをクリアするための番号
		public int NumberSize;
		public int BtnSize;

		public string UpScreenGimmic =  string.Empty;
		private bool Keyflg;

		private Flag<Flgs> testFlg = new Flag<Flgs>(Flgs.max);

		private enum Flgs
		{
			DoorOpen,//DoorOpenフラグ
			KeyOpen,//鍵穴開くフラグ
			max
		}
	
		// Use this for initialization
		void Start () 
		{
			KeyLockPos = KeyLock.transform.position;

			// Both values are just the array lengths; BtnSize is the code length a GO press
			// requires.
			NumberSize =  int.Parse(NumberCnt.Length.ToString());
			BtnSize = int.Parse(ClearCheckCnt.Length.ToString());


			int cnt = stage_gimmic.transform.GetChildCount();
			stage_gimmic_obj = new GameObject[cnt];
			gimmic_pos = new Vector3[cnt];

			for (int i = 0; i < cnt; ++i) 
			{
				stage_gimmic_obj[i] = stage_gimmic.transform.GetChild(i).gameObject;
				gimmic_pos[i] = stage_gimmic_obj[i].transform.position;
			}
			TouchFlag = 0;

			StagePos = new Vector3[StageSet.Length];
			for (int i = 0; i < StageSet.Length; ++i)
			{
				StagePos[i] = StageSet[i].transform.localPosition;
			}

			BtnManager.SendMessage("ShiningAnime");
		}

		/// <summary>
		/// Flips Keyflg on each call, so two calls return it to false.
		/// </summary>
		void key_up()
		{
			if(Keyflg == false)
			{
				Keyflg = true;
			}
			else if(Keyflg == true)
			{
				Keyflg = false;
			}
		}

		//ボタンの判定
		void BtnOnMouseDown(int Btn_num)
		{
			TouchFlag = Btn_num;
		}

		//GOボタン
		void GoBtnOnMouse()
		{
			// Any entry length other than the code length is rejected at once, and the buffer is
			// cleared.
			if(CheckCnt == BtnSize)
			{
				//1文字打ったときのif
				for (int i = 0; i < CheckCnt; ++i)
				{

					// Digits are compared slot by slot; because NumBtn stores the newest digit at
					// index 0, ClearCheckCnt has to list the code with the last-typed digit first.
					if(NumberCnt[i] == ClearCheckCnt[i])
					{
						//NumberCnt[i]にタッチした文字が入る。もし入った文字数と、クリア条件の文字数が同じだったらGOに記録
						GoCnt = GoCnt + 1; 
					}
					else
					{
						//一つでも違うとエラー
						for (int j = 0; j <= CheckCnt; ++j)
						{
							NumberCnt[j] = 0;
						}
						
						CheckCnt = 0;//CheckCntを0に
						GoCnt = 0;
						BtnManager.SendMessage("Error");
						//Errorへ
						return;
					}
				}
				// Reached only when every slot matched, since a mismatch returns early.
				if(GoCnt == CheckCnt)
				{
					Door.SendMessage("ClearState",true);
					BtnManager.SendMessage("ClearFlgOn");//ClearFlgをONにする
					Debug.Log("OKOK");
				}
			}
			else
			{
				for (int i = 0; i < BtnSize; ++i)
				{
					NumberCnt[i] = 0;
				}
				CheckCnt = 0;
				GoCnt = 0;
				SoundManager.Instance.PlaySE( (int)SoundManager.SEState.Error,false );
				BtnManager.SendMessage("Error");//Errorへ
			}
		}

		//数字を光らせる
		void NumBtn(int BtnNum)
		{
			if(CheckCnt <= 9)//checkのCntはまだ0
			{
				// Shifts the filled part right by one before the new digit is written to index 0.
				// Example: with [3] and CheckCnt 1, pressing 7 copies 3 into slot 1 and gives
				// [7,3] with CheckCnt 2.
				for(int i = 9; i > 0; --i)
				{	//CheckCntが現在押した文字配列の数
					if(CheckCnt >= i)
					{
						NumberCnt[i] =  NumberCnt[i - 1];//カウントに入ったスカラー変数をひとつずつ返す
					}
				}
				NumberCnt[0] = BtnNum;
				CheckCnt = CheckCnt + 1;
			}
		}

		//クリアボタン
		void ClearBtn()
		{
			// Removes the newest digit by shifting the slots left one place. Example: [7,3] with
			// CheckCnt 2 becomes [3,...] with CheckCnt 1.
			if(CheckCnt >0)
			{
				for(int i = 0; i < 9; ++i)
				{
					if(CheckCnt >= i)
					{
						NumberCnt[i] = NumberCnt[i+1];//CleatButtonを押すとNumberCnt [i+1]のスカラーが配列[i]に入る。Clearボタンを1度押すと配列自体が0になる
					}
				}
				CheckCnt = CheckCnt - 1;
			}		
		}

		/// <summary>
		/// Without the key flag only the locked sound plays; with it, the door is told it is
		/// cleared and the NumberInputSS sprite switches to its open image.
		/// </summary>
		void DoorNg()
		{
			if(Keyflg == false)
			{
				SoundManager.Instance.PlaySE( (int)SoundManager.SEState.KeyLock,false );
			}
			else if(Keyflg == true){
				Door.SendMessage("ClearState",true);
				tk2dSprite ShadowSS = GameObject.Find("NumberInputSS").GetComponent<tk2dSprite>();
				ShadowSS.SetSprite("number_input_open");
			}
		}

		/// <summary>
		/// StageStat ends up as the inverse of stat.
		/// </summary>
		void StageCenter(bool stat)
		{
			if(stat == false)
			{
				StageStat = true;
			}
			else if(stat == true){
				StageStat = false;
			}
		}

		void ItemGet(int ItemNum)
		{
			// GameObject.Find only returns active objects, so the item must still be active when
			// this runs; item 1 also hides the Shining object.
			GameObject.Find("Item"+ItemNum).SetActive(false);
			if(ItemNum == 1){
				GameObject.Find("Shining").SetActive(false);
			}
		}

		void UpScreen(string UpScreenName) 
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.UpScreen,false );
			
			BtnManager.SendMessage("ScaleUpStat",false);
			for (int i = 0; i < stage_gimmic_obj.Length; ++i) 
			{
				// A gimmick child with the given name is moved to the x and y of StagePos[0] at z
				// -50 instead of being enabled. The KeyLock branch sits inside the loop, so it
				// needs at least one gimmick child to be reached.
				if( UpScreenName == stage_gimmic_obj[i].name)
				{	
					//disableをやめて、表示するときはデフォ値に戻す(Stageがでかすぎて正規化できない)
					stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x , StagePos[0].y , -50);
					break;
				}
				else if(UpScreenName == "KeyLock")
				{
					KeyLock.transform.position = new Vector3(StagePos[0].x,StagePos[0].y,KeyLock.transform.position.z);
					break;
                }
			}	
		}

		void BackBtnOnMouseDown(string BackBtnName)
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.Back,false );
			
			BtnManager.SendMessage("ScaleUpStat",true);
			for (int i = 0; i < stage_gimmic_obj.Length; ++i) 
			{
				// Puts the gimmick, or KeyLock, back at the position saved in Start.
				if( BackBtnName == stage_gimmic_obj[i].name)
				{
					stage_gimmic_obj[i].transform.position = gimmic_pos[i];
					break;
				}
				else if(BackBtnName == "KeyLock")
				{
					KeyLock.transform.position = KeyLockPos;
					break;
				}
			}	
		}
	}
}
