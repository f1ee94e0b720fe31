/*
 * Runs one stage's number-entry lock and the zoomed views of its gimmicks. Start caches the
 * KeyLock position, every child of stage_gimmic with its world position, and the local positions
 * of StageSet, so the handlers below need Start to have run first. NumBtn and ClearBtn push and
 * pop digits in NumberCnt, with CheckCnt as the count, and GoBtnOnMouse checks them against
 * ClearCheckCnt and messages Door and BtnManager with the result. UpScreen moves a named gimmic or
 * KeyLock onto the first stage slot, and BackBtnOnMouseDown returns it to its cached spot.
 */
using UnityEngine;

namespace datsugoku.men2
{
	public class Manager : MonoBehaviour
	{	
		private enum Flgs
		{
			DoorOpen,
				KeyOpen,
				max
		}

		private const int ClearFlag = 164;
		
		/// <summary>
		/// Flgs.max comes last, so its value of 2 equals the number of flags before it; that value
		/// is passed to the Flag constructor.
		/// </summary>
		private Flag<Flgs> testFlg = new Flag<Flgs>(Flgs.max);
		
		// inspector上から設定できるよう、publicで宣言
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

		
		public int TouchFlag;
		public int[] NumberCnt;
		public int CheckCnt = 0;
		public int GoCnt = 0;
		public int[] ClearCheckCnt;
		
		public int NumberSize;
		public int BtnSize;
		
		private bool SecretItemfld;

		private bool StageStat = true;

		public string UpScreenGimmic = string.Empty;

		
		void Start()
		{
			
			KeyLockPos = KeyLock.transform.position;
			
			
			
			
			// Parsing the length's own string gives the length back, so these are just the two
			// array lengths. BtnSize is the number of digits a correct entry must have.
			NumberSize = int.Parse(NumberCnt.Length.ToString());
			BtnSize = int.Parse(ClearCheckCnt.Length.ToString());
			
			int children = stage_gimmic.transform.GetChildCount ();
			stage_gimmic_obj = new GameObject[children];
			gimmic_pos = new Vector3[children];
			for(int i = 0; i < children; ++i){
				stage_gimmic_obj[i] = stage_gimmic.transform.GetChild(i).gameObject;
				
				gimmic_pos[i] = stage_gimmic_obj[i].transform.position;

				
			}
			
			
			TouchFlag = 0;
			
			
			StagePos = new Vector3[StageSet.Length];
			for(int i = 0; i < StageSet.Length; ++i){
				
				StagePos[i] = StageSet[i].transform.localPosition;
				
			}
			
			
		
		}

		
		
		
		
		private void BtnOnMouseDown(int Btn_num){
			TouchFlag = Btn_num;
		}
		
		private void GoBtnOnMouse(){
			
			// An entry of the wrong length is rejected before any digit is compared. For example,
			// with four target digits and three entered, this goes to the else branch, clears the
			// entry, plays SE 3 and sends Error.
			if(CheckCnt == BtnSize)
			{
				
				for(int i= 0; i < CheckCnt; i++){
					if(NumberCnt[i] == ClearCheckCnt[i]){
						
						GoCnt++;
					}else{
						
						
						for(int ci = 0; ci <= CheckCnt; ci++){
							NumberCnt[ci] = 0;
						}
						
						CheckCnt = 0;
						
						GoCnt = 0;
						
						BtnManager.SendMessage("Error");
						return;
						
					}
				}
				
				
				if(GoCnt == CheckCnt){
					
					Door.SendMessage ("ClearState", true);
					BtnManager.SendMessage("ClearFlgOn");
					
					Debug.Log("OKOK");
				}
			}
			else
			{
				
				for(int i= 0; i < BtnSize; i++){
					NumberCnt[i] = 0;
				}
				
				CheckCnt = 0;
				
				GoCnt = 0;
				
				Singleton<SoundManager>.Instance.PlaySE(3);//ここでエラーSE
				BtnManager.SendMessage("Error");
				return;
				
			}	
		}
		
		
		
		
		
		
		private void NumBtn(int BtnNum){
			
			if(CheckCnt <= 9){
				// Moves each stored digit up one slot so the newest digit sits at index 0. For
				// example, CheckCnt 2 with [5,3] and BtnNum 7 copies 3 to slot 2 and 5 to slot 1,
				// then writes 7, giving [7,5,3] and CheckCnt 3. ClearCheckCnt is therefore matched
				// newest-first.
				for(int i = 9; i > 0; i--){
					if(CheckCnt >= i){
						
						NumberCnt[i] = NumberCnt[i-1];
						
					}
				}
				
				NumberCnt[0] = BtnNum;
				
				
				CheckCnt = CheckCnt + 1;
				
			}
			
		}
		
		
		private void ClearBtn(){
			
			if(CheckCnt > 0){
				
				// Drops the newest digit by copying each slot down one, so [7,5,3] with CheckCnt 3
				// becomes [5,3,…] with CheckCnt 2.
				for(int i = 0; i < 9; i++){
					if(CheckCnt >= i){
						
						NumberCnt[i] = NumberCnt[i+1];
						
					}
				}
				
				
				CheckCnt = CheckCnt - 1;
				
			}
			
		}
		
		private void DoorNg()
		{
			UpScreenGimmic = "KeyLock";
			Singleton<SoundManager>.Instance.PlaySE(1);
			
			KeyLock.transform.position = new Vector3(StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z);
			
			
		}
		
		
		
		
		
		private void StageCenter(bool stat){
			if(stat == false){
				
				StageStat = true;
			}
			else if(stat == true){
				
				StageStat = false;
			}
		}
		
		
		
		private void ItemGet(int ItemNum){
			
			// GameObject.Find returns only active objects, so the item must still be active when
			// this runs.
			GameObject.Find ("Item" + ItemNum).SetActive (false);
		}
		
		
		
		
		
		
		
		private void UpScreen(string UpScreenName)
		{
	
			Singleton<SoundManager>.Instance.StopAllSE();
			Singleton<SoundManager>.Instance.PlaySE(1);
			
			BtnManager.SendMessage("ScaleUpStat", false);
			
			
			
			// The KeyLock branch is inside the loop, so it runs only if stage_gimmic has at least
			// one child. A name that matches no child and is not KeyLock moves nothing.
			for(int i = 0; i < stage_gimmic_obj.Length; i++)
			{
				
				
				if(UpScreenName == stage_gimmic_obj[i].name){
					
					stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x, StagePos[0].y, -70);
					break;
				}
				else if(UpScreenName == "KeyLock")
				{
					KeyLock.transform.position = new Vector3(StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z);
					break;
					
					
				}
					
					
					
				
				
			}
		}
		
		
		
		
		
		private void BackBtnOnMouseDown(string BackBtnName)
		{	
			
			Singleton<SoundManager>.Instance.StopAllSE();
			Singleton<SoundManager>.Instance.PlaySE(0);
			
			BtnManager.SendMessage("ScaleUpStat", true);
			
			
			for(int i = 0; i < stage_gimmic_obj.Length; i++)
			{
				
				
				if(BackBtnName == stage_gimmic_obj[i].name){
					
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
