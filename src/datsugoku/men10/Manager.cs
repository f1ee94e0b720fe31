/*
 * Runs the final stage. Besides the keypad, zoom and item handling, it drives a six-digit lock,
 * two code endings, a wall-breaking step and a bomb with a countdown. The st10 keypad coroutines
 * build Number display objects and write key indices into st10keyCheck, which st10GoBtnOnMouseDown
 * compares first against BadEndNum and, once BadEnd is set, against GoodEndNum. UpScreen reads
 * those flags to choose the talk sprite and hand out the detonator, pipe and bomb steps.
 * WallAttack and BombKeyCheck lead to BombSet, which arms BombTimerSet through Update and then
 * chains the explosion effects through Invoke.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace datsugoku.men10
{
	public class Manager : MonoBehaviour
	{
		public GameObject KeyLock;
		public GameObject Door;
		public GameObject[] StageSet;
		public GameObject stage_gimmic;
		public GameObject BtnManager;
		public GameObject ItemManager;
		public GameObject EscapeManager;

		private GameObject[] stage_gimmic_obj;
		private Vector3[] StagePos;
		private Vector3 KeyLockPos;
		private Vector3[] gimmic_pos;
		
		private bool StageStat = true;
		private const int ClearFlag = 164;
		
		
		public int TouchFlag;//クリックボタンの情報
		public int[] NumberCnt;//番号ごとに記録
		public int CheckCnt;//何文字打ったかチェック
		public int GoCnt;//番号確認用
		
		public int[] ClearCheckCnt;//ゲームをクリアするための番号
		public int NumberSize;
		public int BtnSize;

        /// <summary>
        /// Keypad panel that DoorNg and UpScreen move to the stage centre; Start caches its
        /// starting position for BackBtnOnMouseDown.
        /// </summary>
        public GameObject st10KeyLock;
        private Vector3 st10KeyLockPos;

        /// <summary>
        /// Codes compared against st10keyCheck; their values are zero-based key indices, so key n
        /// is recorded as n-1.
        /// </summary>
        public int[] BadEndNum;
        public int[] GoodEndNum;
        /// <summary>
        /// Holds the first six keys entered, as zero-based indices; an unfilled slot holds 0, the
        /// same value key 1 records.
        /// </summary>
        public int[] st10keyCheck;

        public bool BadEnd;
        public bool GoodEnd;

        public GameObject ClearObj;
		public GameObject[] kanshu;

		/// <summary>
		/// Set when the first code is accepted; the next TalkUp zoom clears the keypad and turns
		/// the flag off.
		/// </summary>
		public bool st10TenKeyResetFlag;

		public int TalkCheckCount;

		//Good
		public tk2dSprite TalkSprite;

		public GameObject Detonator;
		public bool DetonatorGetFlag;

		public bool PipeUseFlag;
		public GameObject[] BreakWall;

		public GameObject BombHall;
		public bool UseBombFlag;

		public int WallAttackCount;
		public bool WallAttackFinFlag;
		public bool BombStandByFlag;

		//爆弾の起動
		public GameObject BombUnit;
		public tk2dSprite[] BombKey;
		/// <summary>
		/// Per-key counters from 0 to 5, set by BombKeyCheck and read by BombSet.
		/// </summary>
		public int[] BombKeyCount;
		public tk2dSprite KanshuUp;
		public tk2dSprite TimerError;

		public bool BombTimerStartFlag;
		private uint timerdecimal;
		private uint time;
		public tk2dSprite[] TimerNum;
		public tk2dSprite Dot;

		public GameObject BombBackBtn;
		public tk2dSprite CheckLamp;
		public tk2dSprite set_btn;

		//アポしないタイプに変更
		public GameObject Calender;
		public GameObject CalenderSS;

		//ST10_Bomb
		public tk2dSprite CrackSS;
		public GameObject BomAfterHole;
		public GameObject Piece; //ゲームオブジェクトに変更
		public GameObject Fire;
		public tk2dSprite Smoke;

		//SmokeShine
		public tk2dSprite heri_ss;

        /// <summary>
        /// Countdown in seconds; BombTimerSet reduces it at 1.25 times real time, so it empties in
        /// about 8 seconds.
        /// </summary>
        private float timer = 10.0f;

		public string UpScreenGimmic =  string.Empty;

		private Flag<Flgs> testFlg = new Flag<Flgs>(Flgs.max);
		
		private enum Flgs
		{
			DoorOpen,//DoorOpenフラグ
			KeyOpen,//鍵穴開くフラグ
			max
		}

		/// <summary>
		/// Digit prefabs, indexed by key number minus one.
		/// </summary>
		public GameObject[] NumberClone = new GameObject[16];
        //入力欄に入力された数字
        public GameObject[] Number = new GameObject[16];
		/// <summary>
		/// Number of digits on the display, capped at 9 by LockKeyBtnOnMouseDown.
		/// </summary>
		public int LockNumberCnt;
		public GameObject KeyLockBody;
		//数字のボタンの切り替え
		public tk2dSprite[] KeyLockBtnSprite = new tk2dSprite[16];
		public tk2dSprite[] KeyLockBtnBaseSprite = new tk2dSprite[16];
		//clear,エンターボタンの切り替え
		public tk2dSprite ClearBtnSprite;
		public tk2dSprite ClearBtnBaseSprite;
		public tk2dSprite EnterBtnSprite;
		public tk2dSprite EnterBtnBaseSprite;

		public tk2dSprite NumBerInputSprite;

		// Use this for initialization
		void Start () 
		{
            st10KeyLockPos = st10KeyLock.transform.position;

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

			// Clears the story progress flags and the wall hit count.
			TalkCheckCount = 0;
			DetonatorGetFlag = false;
			PipeUseFlag = false;
			WallAttackCount = 0;
			BombStandByFlag = false;
			BombTimerStartFlag = false;
			WallAttackFinFlag = false;
		}
		
	
		void Update()
		{
            // Ticks the countdown every frame once BombSet has armed it; BombTimerSet clears the
            // flag at zero.
            if (BombTimerStartFlag)
            {
                BombTimerSet();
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
			if(CheckCnt == BtnSize)
			{
				//1文字打ったときのif
				for (int i = 0; i < CheckCnt; ++i)
				{
					
					// The newest digit is at index 0, as NumBtn stores it, so ClearCheckCnt is
					// matched with the last-typed digit first.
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
						SoundManager.Instance.PlaySE( (int)SoundManager.SEState.Error,false );
						BtnManager.SendMessage("Error");
						//Errorへ
						return;
					}
				}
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
				// Shifts the filled slots right by one so that the new digit can go to index 0.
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
			if(CheckCnt >0)
			{
				// Shifts the slots left, which drops the newest digit at index 0.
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
		
		void DoorNg()
		{
			// Zooms the keypad panel to the stage centre, keeping its own z.
			UpScreenGimmic = "KeyLock";
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.UpScreen,false );
			st10KeyLock.transform.position = new Vector3(StagePos[0].x, StagePos[0].y, st10KeyLock.transform.position.z);
        }


		/// <summary>
		/// LockKeyNumber is 1-based: it selects the sprite and prefab at slot LockKeyNumber-1 and
		/// is recorded as that index. The button shows its pressed sprites for 0.12 s before the
		/// digit is added.
		/// </summary>
		IEnumerator LockKeyBtnOnMouseDown(int LockKeyNumber)
		{
			//押されているように見せる
			KeyLockBtnSprite[LockKeyNumber-1].SetSprite("font_"+LockKeyNumber+"_on");
			KeyLockBtnBaseSprite[LockKeyNumber-1].SetSprite("grid_on");
			
			//ちょっとだけ間を空ける処理
			yield return new WaitForSeconds(.12f);
			
			//ボタンを押し戻す
			KeyLockBtnSprite[LockKeyNumber-1].SetSprite("font_"+LockKeyNumber);
			KeyLockBtnBaseSprite[LockKeyNumber-1].SetSprite("grid_off");


            //入力ボタンがマックスバイト数まできたら追加しない
            if (LockNumberCnt < 9)
            {//入力数カウント

                // The count is raised first, so LockNumberCnt-1 is the new digit's slot.
                LockNumberCnt++;
                //番号を生成
                Number[LockNumberCnt - 1] = (GameObject)Instantiate(NumberClone[LockKeyNumber - 1]);
                Number[LockNumberCnt - 1].transform.parent = KeyLockBody.transform;
                // The new digit appears at x 110 and every earlier digit moves 30 to the left, so
                // after three presses they sit at 50, 80 and 110.
                Number[LockNumberCnt - 1].transform.localPosition = new Vector3(110, 170, -2);

                //入力数だけ座標をずらしていって入力欄に
                for (int i = 0; i < LockNumberCnt - 1; ++i)
                {
                    Number[i].transform.localPosition = new Vector3(Number[i].transform.localPosition.x - 30,
                                                                     Number[i].transform.localPosition.y,
                                                                     Number[i].transform.localPosition.z);
                }
            }
            // Called even when the display is full; st10KeyLockCheck then records nothing because
            // the count is above 6.
            st10KeyLockCheck(LockKeyNumber - 1);
		}

        IEnumerator Clear() 
		{

			//押されているように見せる
			ClearBtnSprite.SetSprite("key_clear_on");
			ClearBtnBaseSprite.SetSprite("key_ec_base_on");
			
			//ちょっとだけ間を空ける処理
			yield return new WaitForSeconds(.12f);
			
			//ボタンを押し戻す
			ClearBtnSprite.SetSprite("key_clear");
			ClearBtnBaseSprite.SetSprite("key_ec_base");


            //クリアボタンが押されたら一番後ろのやつを消す
            if (LockNumberCnt > 0)
            {//入力数カウント

                // Destroys the newest digit and moves the rest 30 to the right, undoing the shift
                // made on entry.
                Destroy(Number[LockNumberCnt - 1]);
                //入力数だけ座標をずらしていって入力欄に
                for (int i = 0; i < LockNumberCnt - 1; ++i)
                {
                    Number[i].transform.localPosition = new Vector3(Number[i].transform.localPosition.x + 30,
                                                                    Number[i].transform.localPosition.y,
                                                                    Number[i].transform.localPosition.z);
                }

                // Must run before the decrement, since it clears slot LockNumberCnt-1, which
                // belongs to the digit just removed.
                st10KeyLockCheckClear();

                //入力数カウントから一個とる
                LockNumberCnt--;
            }


            if (LockNumberCnt == 0)
            {
                Destroy(Number[LockNumberCnt]);
            }
        }


        private void st10KeyLockCheck(int CheckCount)
        {
            // Only the first six entries are recorded; later keys show on the display but are not
            // compared.
            if (LockNumberCnt <= 6) 
            {
                st10keyCheck[LockNumberCnt-1] = CheckCount;
              
            }
	    }

        void st10KeyLockCheckClear()
        {
            if (LockNumberCnt <= 6)
            {
                st10keyCheck[LockNumberCnt-1] = 0;
               
            }
        }

		IEnumerator st10GoBtnOnMouseDown()
		{


			//押されているように見せる
			EnterBtnSprite.SetSprite("key_enter_on");
			EnterBtnBaseSprite.SetSprite("key_ec_base_on");
			
			//ちょっとだけ間を空ける処理
			yield return new WaitForSeconds(.12f);
			
			//ボタンを押し戻す
			EnterBtnSprite.SetSprite("key_enter");
			EnterBtnBaseSprite.SetSprite("key_ec_base");



            // BadEnd selects which code is tested: BadEndNum until the first code has been
            // accepted, GoodEndNum afterwards.
            if (BadEnd == false)
            {

				Debug.Log(st10keyCheck.Length);

                int OkCount = 0;
                for (int i = 0; i < st10keyCheck.Length; ++i)
                {
                    if (st10keyCheck[i] == BadEndNum[i])
                    {
                        OkCount++;
                    }
                }

				Debug.Log(OkCount);
                // Exactly six matching slots are required, counted over the whole length of
                // st10keyCheck.
                if (OkCount == 6) 
				{
                    // Accepting the first code opens the door, enables ClearObj, shows heri_ss and
                    // marks the keypad for a reset on the next TalkUp.
                    BadEnd = true;
                    heri_ss.renderer.enabled = true;

                    st10TenKeyResetFlag = true;

                    Door.collider.enabled = false;
                    tk2dSprite DoorSprite = GameObject.Find("Door").GetComponent<tk2dSprite>();
                    DoorSprite.SetSprite("main_door_open");

                    ClearObj.collider.enabled = true;

					NumBerInputSprite.SetSprite("number_input_open_2");

                    Debug.Log("OKOK");

                    GoodEndStart();
					
					
                }
                else
                {
					// On a wrong code, the error sound plays and the error display shows for 0.5
					// s; the entered digits stay as they are.
					SoundManager.Instance.PlaySE((int)SoundManager.SEState.Error, false);
					NumBerInputSprite.SetSprite("number_input_error");
					yield return new WaitForSeconds(.5f);
					NumBerInputSprite.SetSprite("number_input_nomal");
					
                }
            }
            else 
			{

				Debug.Log(st10keyCheck.Length);


                int OkCount = 0;
                for (int i = 0; i < st10keyCheck.Length; ++i)
                {
                    if (st10keyCheck[i] == GoodEndNum[i])
                    {
                        OkCount++;
                    }
                }

				Debug.Log(OkCount);
				if (OkCount == 6) 
				{
					// Accepting the second code sets GoodEnd, which unlocks the later TalkUp
					// branches in UpScreen.
					GoodEnd = true;
					GoodEndTenkeyClear();
					NumBerInputSprite.SetSprite("number_input_open_2");
					Debug.Log("GOOD-OKOK");
				}

                else
                {
					SoundManager.Instance.PlaySE((int)SoundManager.SEState.Error, false);
					NumBerInputSprite.SetSprite("number_input_error");
					yield return new WaitForSeconds(.5f);
					NumBerInputSprite.SetSprite("number_input_nomal");
					
                }

            }


		}


        private void GoodEndStart() 
        {
            // Acts only after the first code has been accepted, which st10GoBtnOnMouseDown ensures
            // just before calling; kanshu[1] is shown and slides 5 units to the right over 0.2 s.
            if (BadEnd)
            {

				SoundManager.Instance.PlaySE( (int)SoundManager.SEState.KanshuClearMoveEnd,false );

				kanshu[0].SetActive(true);
				kanshu[1].renderer.enabled = true;
				Go.to(kanshu[1].transform, 0.2f, new GoTweenConfig().position(
					new Vector3(kanshu[1].transform.position.x +5, kanshu[1].transform.position.y, kanshu[1].transform.position.z)));
			}
        }

        private void GoodEndTenkeyClear() 
        {
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.KanshuClearMoveEnd,false );
			kanshu[0].SetActive(false);
			// Moves kanshu[1] to a fixed local spot at 1.5 times scale and enables its collider.
			kanshu[1].transform.localPosition = new Vector3(-45, -100, -4);
			tk2dSprite KansyuuGood = kanshu[1].GetComponent<tk2dSprite>();
			KansyuuGood.scale = new Vector3(1.5f, 1.5f, KansyuuGood.scale.z);
            kanshu[1].collider.enabled = true;

        }


		private void DetonatorGet() 
		{
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.GetItem,false );
			Detonator.SetActive(false);
			KanshuUp.SetSprite("kanshu_up");
		}

        void pipe()
		{
			// Toggles pipe mode; the calendar collider and every wall collider follow the flag, so
			// they respond only while it is on.
			PipeUseFlag = !PipeUseFlag;

			if (PipeUseFlag)
			{
				Calender.collider.enabled = true;

				foreach (GameObject WallObj in BreakWall)
				{
					WallObj.collider.enabled = true;
				}

			}
			else 
			{
				Calender.collider.enabled = false;

				foreach (GameObject WallObj in BreakWall)
				{
					WallObj.collider.enabled = false;
				}

			}
		}

        private void CalenderOff() 
		{
			Calender.SetActive(false);
			CalenderSS.SetActive(false);
			SoundManager.Instance.PlaySE((int)SoundManager.SEState.CalenderOut, false);
        }

		private void WallAttack(int WallNum) 
		{
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.dmgPipe,true );
			// WallNum is 1-based. The fifth hit ends the pipe step: the pipe item view is hidden,
			// the crack becomes a hole, and BombStandByFlag lets SecretBoxUp start the bomb build.
			BreakWall[WallNum - 1].SetActive(false);
			WallAttackCount++;

			if (WallAttackCount == 5) 
			{
				ItemManager.SendMessage("UseItemViewDisable", "pipe");
				CrackSS.SetSprite("hole_ss");
				BombStandByFlag = true;
                WallAttackFinFlag = true;
			}
		}


		void Bomb()
		{
			// Toggles bomb mode, and BombHall's collider along with it.
			UseBombFlag = !UseBombFlag;

			if (UseBombFlag)
			{
				BombHall.collider.enabled = true;

			}
			else
			{
				BombHall.collider.enabled = false;
			}
		}

		void BombComplete() 
		{
			BombUnit.SetActive(true);
		}

		void BombKeyCheck(int KeyNum) 
		{
			
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.BombSetting,true );

			// Each press steps the counter from 0 up to 5 and then back to 0, with the bombkey_N
			// sprite matching. Example: a key at 5 goes to 0.
			if (BombKeyCount[KeyNum - 1] < 5) 
			{
				BombKeyCount[KeyNum - 1]++;

				BombKey[KeyNum - 1].SetSprite("bombkey_" + BombKeyCount[KeyNum - 1]);
			}
			else if (BombKeyCount[KeyNum - 1] == 5) 
			{
				BombKeyCount[KeyNum - 1] = 0;

				BombKey[KeyNum - 1].SetSprite("bombkey_0");
				
			}
		}

		IEnumerator BombSet() 
		{
			// Arms only on the exact six counts listed; BombKeyCount and BombKey need indices 0 to
			// 5.
			if (BombKeyCount[0] == 2 &&
				BombKeyCount[1] == 5 &&
				BombKeyCount[2] == 1 &&
				BombKeyCount[3] == 0 &&
				BombKeyCount[4] == 4 &&
				BombKeyCount[5] == 2)
			{
				// Locks the keys and the set button, reveals the timer digits and dot, and removes
				// BombBackBtn.
				foreach (tk2dSprite BomKeySprite in BombKey)
				{
					BomKeySprite.collider.enabled = false;
				}

				foreach (tk2dSprite TimerNumSprite in TimerNum)
				{
					TimerNumSprite.renderer.enabled = true;
				}

				SoundManager.Instance.PlaySE( (int)SoundManager.SEState.BombTimerSet,false );

				Dot.renderer.enabled = true;
				BombBackBtn.SetActive(false);
				set_btn.collider.enabled = false;
				BombTimerStartFlag = true;

				// The lamp blink starts at once and repeats every second until CancelInvoke runs
				// at zero.
				InvokeRepeating("SetBtnFlashOn", 0f, 1.0f);
			}
			else 
			{
				SoundManager.Instance.PlaySE( (int)SoundManager.SEState.Error,false );
				
				// A wrong setting resets all six counters and sprites and flashes TimerError for
				// 0.5 s.
				for (int i = 0; i < 6; i++) 
				{
					BombKeyCount[i] = 0;
					BombKey[i].SetSprite("bombkey_0");
				}

				TimerError.renderer.enabled = true;
				yield return new WaitForSeconds(.5f);
				TimerError.renderer.enabled = false;


			}


		}

		private void BombTimerSet()
		{
			//1.25倍速で解除する処理
			timer -= Time.deltaTime * 1.25f;
			// time holds whole seconds and timerdecimal whole hundredths. Example: timer 7.36
			// gives time 7 and timerdecimal 736, so the digits show 0, 7, 3, 6.
			time = (uint)timer;
			timerdecimal = (uint)(timer * 100);

			TimerNum[0].SetSprite("timer_number_"+ time / 10u % 10u);
			TimerNum[1].SetSprite("timer_number_"+ time / 1u % 10u);
			TimerNum[2].SetSprite("timer_number_"+ timerdecimal / 10u % 10u);
			TimerNum[3].SetSprite("timer_number_"+ timerdecimal / 1u % 10u);

            //タイマーが0になったら爆破する
            if (timer <= 0)
            {
				
                // On the frame the timer reaches zero, the digits are overwritten with 0, the lamp
                // is set green, and every pending Invoke on this behaviour, including the blink,
                // is cancelled before the explosion is scheduled 1.5 s later.
                BombTimerStartFlag = false;

				foreach (tk2dSprite TimerNumSprite in TimerNum)
				{
					TimerNumSprite.SetSprite("timer_number_0");
				}

				CheckLamp.SetSprite("lamp_on_green");
				CancelInvoke();

				SoundManager.Instance.PlaySE( (int)SoundManager.SEState.BombTimerEnd,false );
				Invoke("BombExplosion", 1.5f);
            }
		}

		private void  SetBtnFlashOn()
		{
			CheckLamp.SetSprite("lamp_on_green");

			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.LampOn,true );

			// The lamp stays green for 0.1 s of each 1 s blink cycle.
			Invoke("SetBtnFlashOff", 0.10f);
		}

		private void SetBtnFlashOff() 
		{
			CheckLamp.SetSprite("lamp_on_red");
		}

		private void BombExplosion()
		{

			// Returns the bomb view to its saved position before the explosion effects start 1.5 s
			// later.
			BackBtnOnMouseDown("UseBombUp");

			Invoke("St10Clear",1.5f);

		}

		private void St10Clear() 
		{
		
			// The fire and pieces show for 2 s, then BombAfter replaces them with the hole while
			// the smoke keeps growing.
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.BombExplosion,true );

			Fire.SetActive(true);
			Piece.SetActive(true);

			SmokeUp();

			Invoke("BombAfter", 2.0f);
		}

		private void BombAfter()
		{
			BomAfterHole.SetActive(true);
			Fire.SetActive(false);
			Piece.SetActive(false);
		
		}

		private void MoveGoodEnd()
		{
			// Loads the GoodEnd scene and stores 11 under MyScore.
			Application.LoadLevel("GoodEnd");	
			PlayerPrefs.SetInt("MyScore", 11);	
		}


		private void SmokeUp() 
		{
			Smoke.renderer.enabled = true;

			// The smoke grows to double size over 3 s while GoAlpha255 fades it in.
			Go.to(Smoke.transform, 3.0f, new GoTweenConfig().scale(new Vector3(2.0f,2.0f,1.0f))
			      .onComplete((c) => { Debug.Log("onComplete からのーー"); }));


			StartCoroutine(GoAlpha255(Smoke, 3.0f, () => {
				Debug.Log("アルファーー");
			}));


		}


		/// <summary>
		/// Raises the sprite's alpha from 0 to 1, then calls cb if one is given. Time advances at
		/// half speed, so sec 3 takes about 6 s.
		/// </summary>
		public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb) 
		{
			float aTime = 0.0f;
			while (aTime < sec) 
			{
				// 経過時間
				aTime += Time.deltaTime /2;

				// 0〜1に置き換えて、ロープしているので変更
				sprite.color = new Color(
					sprite.color.r,
					sprite.color.g,
					sprite.color.b,
					aTime / sec
					);
				yield return null;
			}

			if (cb != null) cb();
			
			yield return null;
			
		}






		/// <summary>
		/// StageStat becomes the inverse of stat.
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
			GameObject.Find("Item"+ItemNum).SetActive(false);
		}
		
		void UpScreen(string UpScreenName) 
		{
            Debug.Log("dev_UpScreenName" + UpScreenName);
            Debug.Log("dev_GoodEnd" + GoodEnd);
            Debug.Log("dev_DetonatorGetFlag" + DetonatorGetFlag); 
            Debug.Log("dev_GetItemNum" + PlayerPrefs.GetInt("GetItemNum"));

			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.UpScreen,true );

			BtnManager.SendMessage("ScaleUpStat", false);
			// The branches are exclusive and checked in order, so a pending keypad reset takes
			// this TalkUp, and the dialogue branches wait for the next one.
			if (UpScreenName == "TalkUp" && st10TenKeyResetFlag)
			{
                // Clears the display, the recorded entries and the digit objects left from the
                // first code.
                LockNumberCnt = 0;
				for (int i = 0; i < st10keyCheck.Length; i++) 
				{
					st10keyCheck[i] = 0;
				}

				foreach (GameObject NumberFrame in Number)
				{
						Destroy(NumberFrame);
				}

				st10TenKeyResetFlag = !st10TenKeyResetFlag;
				NumBerInputSprite.SetSprite("number_input_nomal");
			}
			else if (UpScreenName == "TalkUp" && GoodEnd && !DetonatorGetFlag)
			{
				// The detonator is handed over only when the stored GetItemNum is exactly 4;
				// otherwise the bad talk sprite shows, and this branch runs again on the next
				// TalkUp.
				if (PlayerPrefs.GetInt("GetItemNum") == 4)
				{
					TalkSprite.SetSprite("Talk_good");
					KanshuUp.SetSprite("kanshu_up_hand");
					Detonator.SetActive(true);
					DetonatorGetFlag = true;

					// With SecretItemNum2 at 1, EscapeManager is also told to enable the pipe
					// collider.
					if (PlayerPrefs.GetInt("SecretItemNum2") == 1)
					{
						EscapeManager.SendMessage("PipeColliderOn");
					}
				}
				else
				{
					TalkSprite.SetSprite("Talk_Bad");
				}
            }
            else if (UpScreenName == "TalkUp" && GoodEnd && (DetonatorGetFlag == true) && (WallAttackFinFlag == false))
			{
				TalkSprite.SetSprite("pipe_use");
			}
            else if (UpScreenName == "TalkUp" && GoodEnd &&  WallAttackFinFlag)
            {
                TalkSprite.SetSprite("LastMessage");


            }
			else if (UpScreenName == "SecretBoxUp" && BombStandByFlag == true)
			{
				EscapeManager.SendMessage("MakeBombStart");
				// Cleared so that the bomb build starts only once.
				BombStandByFlag = false;
			}
            else if (UpScreenName == "UseBombUp")
            {
                // These views close RackUp or DeskUp through RackBackBtnOnMouseDown, which skips
                // the ScaleUpStat message that BackBtnOnMouseDown sends.
                RackBackBtnOnMouseDown("RackUp");
            }
            else if (UpScreenName == "MemoUp")
            {
                RackBackBtnOnMouseDown("DeskUp");
                //クリア時はデスク閉じさせたいのでBackBtnOnMouseDownではダメ
                BtnManager.SendMessage("DeskOpen", 2);

            }
			else if (UpScreenName == "WindowUp" && BadEnd)
			{
				// After the first code, the main BGM plays while the window view is open;
				// BackBtnOnMouseDown stops it on the way back.
				SoundManager.Instance.PlayBGM( (int)SoundManager.BGMState.Main,true );

			}

			// After the branches, the named gimmick goes to the stage centre at z -70, or the
			// keypad panel moves there and keeps its z; the st10KeyLock case needs at least one
			// gimmick child to be reached.
			for (int i = 0; i < stage_gimmic_obj.Length; ++i) 
			{
				if( UpScreenName == stage_gimmic_obj[i].name)
				{	

					stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x , StagePos[0].y , -70);
					break;
				}
				else if(UpScreenName == "st10KeyLock")
				{
					st10KeyLock.transform.position = new Vector3(StagePos[0].x,StagePos[0].y,st10KeyLock.transform.position.z);
					break;
				}
			}	
		}
		
		void BackBtnOnMouseDown(string BackBtnName)
		{
			SoundManager.Instance.PlaySE( (int)SoundManager.SEState.Back,false );
			//マニュアル表示中はBGMカット
			BtnManager.SendMessage("ScaleUpStat",true);
			
			// Pairs with the WindowUp branch in UpScreen.
			if (BackBtnName == "WindowUp" && BadEnd)
			{
				SoundManager.Instance.StopBGM();
			}

			for (int i = 0; i < stage_gimmic_obj.Length; ++i) 
			{
				if( BackBtnName == stage_gimmic_obj[i].name)
				{
					stage_gimmic_obj[i].transform.position = gimmic_pos[i];
					break;
				}
				else if(BackBtnName == "st10KeyLock")
				{
					st10KeyLock.transform.position = st10KeyLockPos;
					break;
				}
			}

			


		}

        /// <summary>
        /// Restores a gimmick child to its saved position, without the ScaleUpStat message and
        /// without the keypad case.
        /// </summary>
        void RackBackBtnOnMouseDown(string BackBtnName)
        {


            SoundManager.Instance.PlaySE( (int)SoundManager.SEState.Back,false );

            for (int i = 0; i < stage_gimmic_obj.Length; ++i)
            {
                if (BackBtnName == stage_gimmic_obj[i].name)
                {
                    stage_gimmic_obj[i].transform.position = gimmic_pos[i];
                    break;
                }
            }
        }

	}
}
