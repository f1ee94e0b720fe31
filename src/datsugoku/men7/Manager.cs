/*
 * Runs one stage with a keypad that has two codes, a mirror that cracks after five hits, and
 * zoomed views of gimmick objects. Start records the home positions of KeyLock, of each child of
 * stage_gimmic and of each StageSet entry. UpScreen and BackBtnOnMouseDown later use them to move
 * an object to the stage center and back. NumBtn and ClearBtn keep the entry in NumberCnt.
 * GoBtnOnMouse compares it with ClearCheckCnt1 and ClearCheckCnt2 and lights one lamp per solved
 * code; the door is sent ClearState once both Keyflg entries are set.
 */
using UnityEngine;

namespace datsugoku.men7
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
		/// Direct children of stage_gimmic, filled in Start; index i lines up with gimmic_pos[i].
		/// </summary>
		private GameObject[] stage_gimmic_obj;
		/// <summary>
		/// Local positions of the StageSet entries; only index 0 is read, as the center point
		/// zoomed objects are moved to.
		/// </summary>
		private Vector3[] StagePos;
		/// <summary>
		/// Where KeyLock stood at Start, restored when its zoomed view is closed.
		/// </summary>
		private Vector3 KeyLockPos;
		/// <summary>
		/// World positions of stage_gimmic's children at Start, used to put a zoomed gimmick back.
		/// </summary>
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
		public int GoCnt1;
		public int GoCnt2;
		/// <summary>
		/// クリア値格納
		/// </summary>
		public int[] ClearCheckCnt1;
		public int[] ClearCheckCnt2;
		/// <summary>
		/// 入力検査用
		/// </summary>
		public int NumberSize;
		/// <summary>
		/// Length of ClearCheckCnt1; an entry must have exactly this many digits before
		/// GoBtnOnMouse compares it.
		/// </summary>
		public int BtnSize;
		/// <summary>
		/// Hits on the mirror so far, from 0 to 5; each hit shows one more CrackSprite.
		/// </summary>
		public int CrackCnt;


		public tk2dSprite MirrorSprite;
		public tk2dSprite[] CrackSprite;
		public tk2dSprite Mirror_ssSprite;
		public GameObject Item1;
		public bool MirrorUseflg;
		public bool MirrorCrackflg;
		/// <summary>
		/// One flag per code: index 0 for ClearCheckCnt1, index 1 for ClearCheckCnt2.
		/// </summary>
		public bool[] Keyflg;
		public tk2dSprite[] LampSprite;

		enum Flgs
		{
			DoorOpen,
			KeyOpen,
			max,
		}

		private bool StageStat = true;
		public string UpScreenGimmic = string.Empty;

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
			// Both code arrays are read index by index up to this length, so ClearCheckCnt2 must
			// be at least as long as ClearCheckCnt1.
			BtnSize = int.Parse(ClearCheckCnt1.Length.ToString());

			// Each direct child of stage_gimmic and its starting world position are cached in
			// matching arrays.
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
			// Only a full-length entry is compared; any other length falls to the else branch,
			// which clears the entry and reports an error.
			if (CheckCnt == BtnSize)
			{
				if (CheckCnt == BtnSize)
				{
					GoCnt1 = 0;
					GoCnt2 = 0;
					// GoCnt1 and GoCnt2 count matches independently. A digit matching only one
					// code lets the check go on, while a digit matching neither code clears the
					// entry and returns at once.
					for (var i = 0; i < CheckCnt; i++)
					{
						// NumberCnt holds the newest digit at index 0, so both code arrays must be
						// stored in reverse entry order: entering 1,2,3,4 gives NumberCnt 4,3,2,1.
						// A digit is counted for each code it matches.
						if (NumberCnt[i] == ClearCheckCnt1[i])
						{
							GoCnt1++;	//	正解数
							Debug.Log(GoCnt1);
						}
						if (NumberCnt[i] == ClearCheckCnt2[i])
						{
							GoCnt2++;	//	正解数
							Debug.Log(GoCnt2);
						}
						else if (NumberCnt[i] != ClearCheckCnt1[i])
						{
							BtnManager.SendMessage("Error");

							for (int I = 0; I <= CheckCnt; I++)
							{
								NumberCnt[I] = 0;   //	ナンバーの登録数
							}
							CheckCnt = 0;	// 押されている番号の数
							GoCnt1 = 0;
							GoCnt2 = 0;
							Debug.Log("Error1&Error2");
							return;
						}
					}
					// Every digit matched some code but neither code fully, for example two digits
					// matching only the first code and two only the second, giving 2 and 2.
					// Zeroing the counts keeps both checks below from passing.
					if(GoCnt1 < 4 && GoCnt2 < 4)
					{
						BtnManager.SendMessage("Error");
						GoCnt1 = 0;
						GoCnt2 = 0;
					}
				}
				// The first code counts only if its lamp is still off and every entered digit
				// matched it. Because of the else if, one press lights at most one lamp, and code
				// 1 is tried first.
				if(!Keyflg[0] && GoCnt1 == CheckCnt)
				{
					Keyflg[0] = true;
					LampSprite[0].SetSprite("tenkey_lamp_on");
					//番号をリセットする
					for (int I = 0; I < 4; I++)
					{
						ClearCheckCnt1[I] = 0; //	ナンバーの登録数
						NumberCnt[I] = 0; //	ナンバーの登録数

						CheckCnt = 0; // 押されている番号の数
					}

					// The door clears only when this press solves the second of the two codes;
					// after one code alone, Error and sound 31 are still sent.
					if(Keyflg[0] && Keyflg[1])
					{
						Door.SendMessage("ClearState", true);
						BtnManager.SendMessage("ClearFlgOn");
					}
					else
					{
						BtnManager.SendMessage("Error");
						SoundManager.Instance.StopAllSE();
						SoundManager.Instance.PlaySE(31, false);
					}

					Debug.Log("OK1");
				}
				else if(!Keyflg[1] && GoCnt2 == CheckCnt)
				{
					// Same steps as the branch above, for the second code, Keyflg[1], lamp 1 and
					// ClearCheckCnt2.
					Keyflg[1] = true;
					LampSprite[1].SetSprite("tenkey_lamp_on");
					//番号をリセットする
					for (int I = 0; I < 4; I++)
					{
						ClearCheckCnt2[I] = 0; //	ナンバーの登録数
						NumberCnt[I] = 0; //	ナンバーの登録数

						CheckCnt = 0; // 押されている番号の数
					}


					if(Keyflg[0] && Keyflg[1])
					{
						Door.SendMessage("ClearState", true);
						BtnManager.SendMessage("ClearFlgOn");
					}
					else
					{
						BtnManager.SendMessage("Error");
						SoundManager.Instance.StopAllSE();
						SoundManager.Instance.PlaySE(31, false);
					}

					Debug.Log("OK2");
				}
			}

			else
			{
				// 入力未完了
				for (var I = 0; I < BtnSize; I++)
				{
					// Clears BtnSize slots of the entry and both match counts, so the next presses
					// start a fresh code.
					NumberCnt[I] = 0; //	ナンバーの登録数
				}
				CheckCnt = 0; // 押されている番号の数
				GoCnt1 = 0;
				GoCnt2 = 0;
				SoundManager.Instance.PlaySE(3, false);
				BtnManager.SendMessage("Error");
				return;
			}
		}

		private void NumBtn(int BtnNum)
		{
			// Accepts up to ten digits, and slot 9 is written, so NumberCnt needs ten elements.
			// Entering 1, 2, 3 leaves CheckCnt at 3 and NumberCnt starting 3, 2, 1.
			if (CheckCnt <= 9)
			{
				// Only slots 1 to CheckCnt shift, each taking the digit one place nearer the
				// front, which frees index 0 for the new digit.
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
				// Removes the newest digit by moving each slot one place toward index 0. From 3,
				// 2, 1 with CheckCnt 3 it leaves 2, 1 and CheckCnt 2. Slot 9 is read here too.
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

		private void Crack()
		{
			if (!MirrorCrackflg)
			{
				// Each hit while the mirror is whole shows the next crack: the first call raises
				// CrackCnt to 1 and enables CrackSprite[0].
				if (CrackCnt < 5) {

					CrackCnt++;
					CrackSprite[CrackCnt - 1].renderer.enabled = true;
					SoundManager.Instance.StopAllSE();
					SoundManager.Instance.PlaySE(20, false);
				}
				// The fifth hit hides the five overlays, switches both mirror sprites to their
				// cracked form and shows Item1. MirrorCrackflg makes later calls do nothing.
				if (CrackCnt == 5) {
					for(int i = 0; i < 5; i++) {
						CrackSprite[i].renderer.enabled = false;
					}
					MirrorSprite.SetSprite("mirror_crack_up");
					Mirror_ssSprite.SetSprite("mirror_crack_ss");
					Item1.SetActive(true);
					MirrorCrackflg = true;
				}
			}
		}

		private void mirror_crack_piece()
		{
			// Each call swaps which of the scene objects named Prisoner and OutSide has its
			// collider enabled.
			if (!MirrorUseflg)
			{
				GameObject.Find("Prisoner").collider.enabled = false;
				GameObject.Find("OutSide").collider.enabled = true;
				MirrorUseflg = true;
			}
			else if (MirrorUseflg)
			{
				GameObject.Find("Prisoner").collider.enabled = true;
				GameObject.Find("OutSide").collider.enabled = false;
				MirrorUseflg = false;
			}

		}


		private void DoorNg()
		{
			// Records KeyLock as the zoomed gimmick and moves it to the center point while keeping
			// its own depth.
			UpScreenGimmic = "KeyLock";
			SoundManager.Instance.PlaySE(1, false);
			KeyLock.transform.position = new Vector3(StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z);
		}
		/// <summary>
		/// Stores true for the normal view and false for the zoomed one, the opposite of stat.
		/// </summary>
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
			// Builds the object name from the number, so ItemGet(1) hides Item1; GameObject.Find
			// only finds active objects.
			GameObject.Find("Item" + ItemNum).SetActive(false);
		}

		/// <summary>
		/// The matching child of stage_gimmic moves to the center x and y at depth -70, while
		/// KeyLock keeps its own depth. Both cases are tested inside the loop, so with no children
		/// under stage_gimmic nothing moves.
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
		/// Undoes UpScreen for the named object by moving it back to the position saved in Start.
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
