/*
 * Runs a stage whose keypad code is built from the current date. Start caches home positions for
 * KeyLock, the stage_gimmic children and the StageSet entries. It then builds two digit arrays
 * from today's year, month and day: ClearCheckCnt without padding, and ClearCheckCnt1 with a
 * two-digit month and day. NumBtn and ClearBtn keep the entry in NumberCnt, newest digit first.
 * GoBtnOnMouse accepts an entry of either length and sends ClearState to the door when every digit
 * matches. UpScreen and BackBtnOnMouseDown move gimmicks to the stage center and back.
 */
using UnityEngine;

namespace datsugoku.men8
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

		/// <summary>
		/// Direct children of stage_gimmic, indexed like gimmic_pos.
		/// </summary>
		private GameObject[] stage_gimmic_obj;
		/// <summary>
		/// Local positions of the StageSet entries; index 0 is the center that zoomed objects move
		/// to.
		/// </summary>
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
		/// Date digits with a zero-padded month and day, filled in Start; index 0 holds the last
		/// digit.
		/// </summary>
		public int[] ClearCheckCnt1;
		/// <summary>
		/// 入力検査用
		/// </summary>
		public int NumberSize;
		/// <summary>
		/// Length of the unpadded date code.
		/// </summary>
		public int BtnSize;
		/// <summary>
		/// Length of the padded date code, eight for a four-digit year.
		/// </summary>
		public int BtnSize1;
		private bool StageStat = true;
		public string UpScreenGimmic = string.Empty;

		enum Flgs
		{
			DoorOpen,
			KeyOpen,

			max,
		}

		private Flag<Flgs> testFlg = new Flag<Flgs>(Flgs.max);



		/// <summary>
		/// Start
		/// </summary>
		private void Start()
		{
			//KeyLockPosに座標を格納
			KeyLockPos = KeyLock.transform.position;
			//NumberSizeに配列の数値を代入(暗証番号の入力に制限を作る)
			NumberSize = int.Parse(NumberCnt.Length.ToString());
			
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

			// Each date part is read once at Start, so the code stays fixed until the scene starts
			// again.
			System.DateTime d1 = System.DateTime.Now;
			int DateTimeYear = d1.Year;
			string DateTimeYearText = System.DateTime.Now.Year.ToString();
			int month = d1.Month;
			string monthText = System.DateTime.Now.Month.ToString();
			string monthPadded = System.DateTime.Now.Month.ToString();
			// A one-digit month gets a leading zero, but only in the padded form.
			if(monthPadded.Length == 1)
			{
				monthPadded = "0" + System.DateTime.Now.Month.ToString();
			}
			int day = d1.Day;
			string dayText = System.DateTime.Now.Day.ToString();
			string dayPadded = System.DateTime.Now.Day.ToString();
			if(dayPadded.Length == 1)
			{
				dayPadded = "0" + System.DateTime.Now.Day.ToString();
			}

			// t1 joins year, month and day as they are written, so a one-digit month or day makes
			// it shorter than t2. When both have two digits, the strings are equal.
			string t1 = DateTimeYearText + monthText + dayText;
			string t2 = DateTimeYearText + monthPadded + dayPadded;
			Debug.Log(t1);

			int t1Length = int.Parse(t1.Length.ToString());
			int t2Length = int.Parse(t2.Length.ToString());


			ClearCheckCnt = new int[t1Length];
			ClearCheckCnt1 = new int[t2Length];
			BtnSize = int.Parse(ClearCheckCnt.Length.ToString());
			BtnSize1 = int.Parse(ClearCheckCnt1.Length.ToString());

            // Splits the number into digits from the right: for n = 1234, i = 0 gives 1234 / 1 %
            // 10 = 4 and i = 1 gives 1234 / 10 % 10 = 3. Index 0 holds the last digit, as
            // NumberCnt does, so the date is typed in reading order.
            for (int i = 0; i < t1Length; i++)
            {	//10のべき乗数算出
                double j1 = System.Math.Pow(10,i);
                // The power of ten is turned into an int through its string form; eight digits at
                // most keeps n and j inside int range.
                int j = int.Parse(j1.ToString());
                int n = int.Parse(t1);
                ClearCheckCnt[i] = n/j%10;
            }
			// Same split for the padded date string.
			for (int i = 0; i < t2Length; i++)
            {	//10のべき乗数算出
                double j1 = System.Math.Pow(10,i);
                int j = int.Parse(j1.ToString());
                int n = int.Parse(t2);
                ClearCheckCnt1[i] = n/j%10;
            }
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
			// An entry is checked only when its length equals one of the two code lengths.
			if (CheckCnt == BtnSize || CheckCnt == BtnSize1)
			{
				for (var i = 0; i < CheckCnt; i++)
				{
					// Eight digits select the padded code, whose length is eight for a four-digit
					// year.
					if(CheckCnt == 8)
					{
						if (NumberCnt[i] == ClearCheckCnt1[i])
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
							// Any wrong digit clears the entry and the count, reports Error and
							// stops checking.
							BtnManager.SendMessage("Error");
							return;
						}
					}
					else
					{
						// Shorter entries are checked against the unpadded form.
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
				}
				if (GoCnt == CheckCnt)
				{
					// Every digit matched, so the door is sent ClearState and the button manager
					// ClearFlgOn.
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
			// Accepts up to ten digits; each new one goes to index 0 after older ones move up a
			// slot, so NumberCnt needs ten elements.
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
				// Removes the newest digit by moving each slot one place toward index 0 and
				// lowering CheckCnt.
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
			// Records KeyLock as the zoomed gimmick and moves it to the center point, keeping its
			// depth.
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
			// ItemGet(2) hides the object named Item2; GameObject.Find only finds active objects.
			GameObject.Find("Item" + ItemNum).SetActive(false);
		}

		/// <summary>
		/// Moves the matching stage_gimmic child to the center at depth -70, or KeyLock at its own
		/// depth; with no children the loop never runs.
		/// </summary>
		private void UpScreen( string UpScreenName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE( 1, false );
			BtnManager.SendMessage("ScaleUpStat", false);
			
			for ( var i = 0; i < stage_gimmic_obj.Length; i++ ) 
			{
				if ( UpScreenName == stage_gimmic_obj[i].name )
				{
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

		/// <summary>
		/// Returns the named object to the position recorded in Start.
		/// </summary>
		private void BackBtnOnMouseDown( string BackBtnName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE( 0, false );
			BtnManager.SendMessage("ScaleUpStat", true);

			for ( var i = 0; i < stage_gimmic_obj.Length; i++ ) 
			{
				if ( BackBtnName == stage_gimmic_obj[i].name )
				{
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
