/*
 * Runs a stage with the shared digit lock and zoom views, plus a stick, a memo and a mouse that
 * runs away. Start caches positions and starts the mouse's idle animation, and Update hides the
 * Shining object once SecretItem can no longer be found. stick_up toggles whether Item2 can be
 * clicked, and MemoGet uses that same Stickflg to hand the memo over through ItemManager. memo_up
 * clears every zoomed view before opening the memo overlay. MouseOnMouse shows Shining and chains
 * two tweens that move the mouse off screen.
 */
using UnityEngine;

namespace datsugoku.men4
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

		/// <summary>
		/// Shared by stick_up and MemoGet: the memo can be taken only while the stick is up.
		/// </summary>
		private bool Stickflg = false;
		private bool Memoflg = false;

		public GameObject Shining;
		public bool Shiningflg = false;
		
		private bool StageStat = true;

		public string UpScreenGimmic = string.Empty;
		
		
		
		
		void Start()
		{
			
			KeyLockPos = KeyLock.transform.position;
			
			
			
			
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
			
			
			
			// Starts the mouse's first animation; MouseOnMouse later switches it to Mouse2.
			tk2dSpriteAnimator Panti_Anime = GameObject.Find("Mouse").GetComponent<tk2dSpriteAnimator>();
			Panti_Anime.Play("Mouse1");
			
			
			
			
		}

		
		
		void Update(){
			// Searches by name on every frame until the flag is set, after which the check stops
			// for good.
			if(Shiningflg == false)
			{	
				// GameObject.Find returns null once SecretItem is inactive or destroyed. Shining
				// is hidden at that point, and because the flag is then true, a Shining shown
				// later by MouseOnMouse is not hidden again.
				if(GameObject.Find("SecretItem") == null){
					
					Shining.SetActive(false);
					Shiningflg = true;
				}
			}
		}
		
		
		
		private void stick_up(){
			
			
			
			// Each call flips Item2's collider and Stickflg together, so the two always match.
			if(!Stickflg){
				
				
				GameObject.Find("Item2").collider.enabled = true;
				
				
				Stickflg = true;
			}
			else if(Stickflg){
				
				GameObject.Find("Item2").collider.enabled = false;
				
				
				Stickflg = false;
			}
		}
		
		
		private void MemoGet(){
			
			if(Stickflg){
				
				// The item handover goes through ItemManager's own handlers, and the vent cover
				// sprite changes in the same step.
				ItemManager.SendMessage("UseItemViewDisable", "stick_up");
				ItemManager.SendMessage("ItemGet",2);
				tk2dSprite Tsuuukikou_huta = GameObject.Find("Tsuuukikou_huta").GetComponent<tk2dSprite>();
				Tsuuukikou_huta.SetSprite("tsuukikou_huta");
				
			}
		}
		
		
		
		//memo
		private void memo_up(){
			
			if(!Memoflg){
				// Returns every close-up and the KeyLock to their cached places before the memo
				// opens.
				for(int i = 0; i < stage_gimmic_obj.Length; i++){	
				
					BackBtnOnMouseDown(stage_gimmic_obj[i].name);
				}
				BackBtnOnMouseDown("KeyLock");
				
				UpScreen("MemoUp");
				Memoflg = true;
			}
			else if(Memoflg){
				
				BackBtnOnMouseDown("MemoUp");
				Memoflg = false;
			}				
		}
		

		private void BtnOnMouseDown(int Btn_num){
			TouchFlag = Btn_num;
		}
		
		private void GoBtnOnMouse(){
			
			if(CheckCnt == BtnSize)
			{
				
				// Digits are stored newest-first, so ClearCheckCnt has to list the code in reverse
				// order of entry.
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
				// Example: with [5,3] entered and 7 pressed, this gives [7,5,3] and CheckCnt 3.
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
				
				for(int i = 0; i < 9; i++){
					if(CheckCnt >= i){
						
						NumberCnt[i] = NumberCnt[i+1];
						
					}
				}
				
				
				CheckCnt = CheckCnt - 1;
				
			}
			
		}
		
		//散歩中のマウス
		private void MouseOnMouse(){
			
			Singleton<SoundManager>.Instance.PlaySE(23);
			Shining.SetActive(true);
			
			//シャイニングアニメ再生
			BtnManager.SendMessage("ShiningAnime");

			
			tk2dSpriteAnimator MouseAnime = GameObject.Find("Mouse").GetComponent<tk2dSpriteAnimator>();
			MouseAnime.Play("Mouse2");
			// A negative x scale mirrors the sprite so the mouse faces the direction it runs.
			MouseAnime.transform.localScale = new Vector3(-1, 1, 1);
			
			// The first tween moves the mouse to local x -60 over 0.5 seconds. Its onComplete
			// rotates the mouse 270 degrees and tweens it to local y 450 over 1.5 seconds, reading
			// x and z at that moment so it keeps the position the first tween reached.
			Go.to(MouseAnime.transform, 0.5f, new GoTweenConfig().localPosition(new Vector3(-60, MouseAnime.transform.localPosition.y, MouseAnime.transform.localPosition.z),false)
			          .onComplete((c) => {
				
				MouseAnime.transform.eulerAngles = new Vector3(0, 0, 270);
				Go.to(MouseAnime.transform, 1.5f, new GoTweenConfig().localPosition(new Vector3(MouseAnime.transform.localPosition.x, 450, MouseAnime.transform.localPosition.z),false));
				
			}));
			
			// Runs right away, before the tweens finish, so the mouse cannot be clicked a second
			// time.
			MouseAnime.collider.enabled = false;
		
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
			
			// Taking item 1 also hides the Stick_s object.
			if(ItemNum == 1){
				GameObject.Find("Stick_s").SetActive(false);
			}
		}
		
		
		
		
		
		
		
		private void UpScreen(string UpScreenName)
		{
	
			Singleton<SoundManager>.Instance.StopAllSE();
			Singleton<SoundManager>.Instance.PlaySE(1);
			
			// The memo overlay leaves BtnManager's scale state alone, while every other close-up
			// sends ScaleUpStat false.
			if(UpScreenName != "MemoUp"){
			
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
			
			if(BackBtnName != "MemoUp"){
				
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
