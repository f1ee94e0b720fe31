/*
 * Runs a stage with the same digit lock and zoom views as the other stage managers, plus a
 * bed-sheet puzzle, a four-button colour lock and a hint overlay. Start caches positions and must
 * run before any handler. SheetsChange lifts one of two sheets and exposes Item1 under one of
 * them, while ItemGet records when that item has been taken so it is not exposed again. ColorBtn
 * steps each colour button through five states, and the GoBtnOnMouseDown coroutine checks them and
 * opens the door on a match. st3_memo_up first returns every zoomed view to its place, then
 * toggles the hint view through UpScreen and BackBtnOnMouseDown.
 */
using UnityEngine;
using System.Collections;

namespace datsugoku.men3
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
		
		
		public tk2dSprite SheetsSprite;
		private bool Sheet1flg;
		private bool Sheet2flg;
		private bool ItemGetflg;
		
		public bool Hintflg;

		public GameObject Item1;

		/// <summary>
		/// Set to the opposite of the value passed to StageCenter.
		/// </summary>
		private bool StageStat = true;

		public string UpScreenGimmic = string.Empty;

		   
		public GameObject[] Hint = new GameObject[4];
		public tk2dSprite NumberinputSprite;
		public tk2dSprite EnterBtnSprite;
		public tk2dSprite EnterBtnBaseSprite;
		
		public tk2dSprite[] BtnSprite = new tk2dSprite[4];
		public int[] BtnCnt = new int[4];


		void Start()
		{
			
			KeyLockPos = KeyLock.transform.position;
			
			
			
			
			// These are just the array lengths; BtnSize is the digit count GoBtnOnMouse requires.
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

		
		//シート
		private void SheetsChange(int Sheets){
			
			Singleton<SoundManager>.Instance.PlaySE(11);
			
			
			// A sheet can be lifted only while the sprite shows the normal state. Lifting one
			// changes the sprite, so the other sheet cannot be lifted until the first is put back.
			if(Sheets == 1){
				if(!Sheet1flg && SheetsSprite.GetCurrentSpriteDef().name == "main_sheets_nomal"){
				
					SheetsSprite.SetSprite("main_sheets_botm");
					// Turning off the other sheet's collider keeps it from being clicked while
					// this sheet is lifted.
					GameObject.Find("SheetsTop").collider.enabled = false;
					Sheet1flg = true;
				}
				else if(Sheet1flg){
					
					SheetsSprite.SetSprite("main_sheets_nomal");
					GameObject.Find("SheetsTop").collider.enabled = true;
					Sheet1flg = false;
				}
			}else if(Sheets == 2){
				if(!Sheet2flg && SheetsSprite.GetCurrentSpriteDef().name == "main_sheets_nomal"){
					
					GameObject.Find("SheetsBotom").collider.enabled = false;
					// Item1 gets a collider only while sheet 2 is lifted and only until ItemGet(1)
					// has set ItemGetflg, so a taken item is never made clickable again.
					if(!ItemGetflg)
					{
						Item1.collider.enabled = true;
					}

					SheetsSprite.SetSprite("main_sheets_top");
					
					Sheet2flg = true;
				}
				else if(Sheet2flg){
					
					GameObject.Find("SheetsBotom").collider.enabled = true;
					if(!ItemGetflg){
						Item1.collider.enabled = false;
					}
					SheetsSprite.SetSprite("main_sheets_nomal");
					
					Sheet2flg = false;
				}
			}
		}
		
		
		
		
		
		//memo
		private void st3_memo_up(){
			
			if(!Hintflg){
				// Every zoomed view and the KeyLock are returned to their cached places first, so
				// the hint never opens on top of another close-up.
				for(int i = 0; i < stage_gimmic_obj.Length; i++){	
					
					BackBtnOnMouseDown(stage_gimmic_obj[i].name);
				}
				BackBtnOnMouseDown("KeyLock");
				
				// UpScreen skips the ScaleUpStat message for HintUp, and it moves a gimmic child
				// only if one is named HintUp.
				UpScreen("HintUp");
				Hintflg = true;
			}
			else if(Hintflg){
				
				BackBtnOnMouseDown("HintUp");
				Hintflg = false;
			}				
		}
		
		
		private void ColorBtn(int BtnNum){
			
			// BtnNum is 1-based. The counter starts at 0 and then cycles 1 to 5, so a value of 5
			// steps to 6 and is wrapped to 1 below, and the sprite name always ends in 1 to 5.
			if(BtnCnt[BtnNum-1] <= 5){
				
				BtnCnt[BtnNum-1]++;
				
				
			}
			if(BtnCnt[BtnNum-1] == 6)
			{
				BtnCnt[BtnNum-1] = 1;
				
			}
			
			
			BtnSprite[BtnNum-1].SetSprite("st3_tenkey_btn_" + BtnCnt[BtnNum-1]);
		}
		
		
		
		
		
		
		
		
		private IEnumerator GoBtnOnMouseDown(){
			
			EnterBtnSprite.SetSprite("key_enter_on");
			EnterBtnBaseSprite.SetSprite("key_ec_base_on");
			
			// Shows the pressed sprites for 0.12 seconds before the check runs. Because it yields,
			// this method must run as a coroutine.
			yield return new WaitForSeconds(0.12f);
			
			EnterBtnSprite.SetSprite("key_enter");
			EnterBtnBaseSprite.SetSprite("key_ec_base");
			
			// Only the first three colour counters are compared with a fixed combination; the
			// fourth button has no effect on the result.
			if(BtnCnt[0] == 5 && BtnCnt[1] == 1 && BtnCnt[2] == 3)
			{
				
				Singleton<SoundManager>.Instance.PlaySE(4);
				
				
				Door.SendMessage ("ClearState", true);
				
				
				NumberinputSprite.SetSprite("number_input_open");
				
				tk2dSprite NumberInputSSSprite = GameObject.Find("NumberInputSS").GetComponent<tk2dSprite>();
				NumberInputSSSprite.SetSprite("number_input_open");
				
				Debug.Log("OKOK");
				
				// Turns off the three checked buttons and the enter base so that nothing can be
				// entered after the lock opens.
				for(int i = 0; i < 3; i++){
					BtnSprite[i].collider.enabled = false;
				}
				
				GameObject.Find ("GoBtnBase").collider.enabled = false;
			}
			else
			{
				Singleton<SoundManager>.Instance.PlaySE(3);//ここでエラーSE
				NumberinputSprite.SetSprite("number_input_error");
				
				Debug.Log("NGNG");
			}
		}
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		private void BtnOnMouseDown(int Btn_num){
			TouchFlag = Btn_num;
		}
		
		private void GoBtnOnMouse(){
			
			// Wrong length: the entry is cleared, SE 3 plays and Error is sent. Right length but a
			// wrong digit: the entry is cleared and Error is sent, without a sound.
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
				// Newest digit first: with [5,3] entered and 7 pressed, the array becomes [7,5,3].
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
				
				// Removes the newest digit at index 0 by moving each later slot down one.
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
			
			GameObject.Find ("Item" + ItemNum).SetActive (false);
			
			// Recording item 1 keeps SheetsChange from enabling Item1's collider again.
			if(ItemNum == 1){
				ItemGetflg = true;
			}
		}
		
		
		
		
		
		
		
		private void UpScreen(string UpScreenName)
		{
	
			Singleton<SoundManager>.Instance.StopAllSE();
			Singleton<SoundManager>.Instance.PlaySE(1);
			
			// The hint overlay leaves BtnManager's scale state alone, unlike the gimmic close-ups.
			if(UpScreenName != "HintUp"){
				
				BtnManager.SendMessage("ScaleUpStat", false);
			}
			
			
			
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
			
			// Mirrors UpScreen: closing the hint sends no ScaleUpStat, so it does not undo the one
			// sent when a gimmic was opened.
			if(BackBtnName != "HintUp"){
				
				BtnManager.SendMessage("ScaleUpStat", true);
			}
			
			for(int i = 0; i < stage_gimmic_obj.Length; i++)
			{
				
				
				// Puts the gimmic back at the world position cached in Start.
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
