/*
 * Runs the datsugoku.men5 stage. Start caches where each gimmick, the stage slots and the key lock
 * sit; UpScreen moves a named gimmick to the front slot and BackBtnOnMouseDown returns it to its
 * cached place. The memo tabs and the film are handler methods that first put every open gimmick
 * back, then track what is shown in bool flags. A digit keypad (NumBtn, ClearBtn, GoBtnOnMouse)
 * stacks entered digits and compares them with ClearCheckCnt, telling Door and BtnManager on a
 * match. The toilet flush and sprite fades run as coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace datsugoku.men5 
{
	public class Manager : MonoBehaviour
	{
		private enum Flgs
		{
			DoorOpen,
			KeyOpen,
			max,
		}
		Flag<Flgs> testFlg = new Flag<Flgs>(Flgs.max);

		const int ClearFlag = 164;
		public GameObject KeyLock;
		public GameObject Door;
		public GameObject[] StageSet;
		public GameObject stage_gimmic;				//ステージ上のギミック
		public GameObject BtnManager;				//ステージマネージャ
		public GameObject ItemManager;				//アイテムマネージャ
		public GameObject EscapeManager;			//抜け道マネージャ
	
		GameObject[] stage_gimmic_obj;				//ボタンゲームオブジェクト保持List
		Vector3[] StagePos;							//ステージ座標保持
		Vector3 KeyLockPos;							//KeyLock座標保持
		Vector3[] gimmic_pos;						//ギミック座標保持
		public int TouchFlag;						//アニメーションする玉の番号
		public int[] NumberCnt;						//ユーザ入力用変数
		public int CheckCnt;						//入力した数字の渡時用
		public int GoCnt;							//正解不正解の
		public int[] ClearCheckCnt;					//クリアの数値
		public int NumberSize;						//数字の配列数
		public int BtnSize;							//ボタンの数
		/// <summary>
		/// Written only by StageCenter, which stores the inverse of the flag it receives.
		/// </summary>
		private bool StageStat = true;				//時計マーク押したときにシーンを切り替える
		
		public tk2dSprite leverSprite;				//レバー差し替え用
		public tk2dSprite DirtySprite;				//便器汚れ差し替え用
		public tk2dSprite WaterSprite;				//便器水差し替え用
		/// <summary>
		/// Once Toiletwash sets it, later flushes still run the water but skip the dirt fade and
		/// the item.
		/// </summary>
		bool Toiletflg;								//アイテム取得したら便器clickできないようにするフラグ
		public GameObject[] Item;					//アイテムを探すためのオブジェクト

		public tk2dSprite FilmFingerUp;				//フィルム指アイコンスプライト

		bool MemoRflg;								//タブメモR押したら裏面を見れるようにするフラグ
		bool MemoLflg;								//タブメモL押したら裏面を見れるようにするフラグ
		bool MemoRLflg;								//タブセットした状態メモRL押したら裏面を見れるようにするフラグ
		bool Filmflg;                               //タブフィルムを押したときの状態を管理するフラグ
		/// <summary>
		/// Set whenever the key lock is brought up (UpScreen, DoorNg) and cleared when it is put
		/// back or the memo set closes; while it is set, film_ss shows only the finger icon over
		/// the key lock instead of FilmUp.
		/// </summary>
		bool FilmBtnflg;                            //フィルムを押した時フィルムなしのkeyLock押せないようにするフラグ
		
		public tk2dSprite[] UseItem = new tk2dSprite[2];

		public string UpScreenGimmic = string.Empty; // 画面上部遷移先のギミック名

		void Start()
		{
			// Cached before anything moves the key lock, so BackBtnOnMouseDown can return it here.
			KeyLockPos = KeyLock.transform.position;

			// The string round trip yields the length itself. NumBtn and ClearBtn reach index 9
			// once eight or more digits are held, so NumberCnt needs ten slots.
			NumberSize = int.Parse( NumberCnt.Length.ToString() );	//配列数変換
			// BtnSize is how many digits GoBtnOnMouse needs before it compares.
			BtnSize = int.Parse( ClearCheckCnt.Length.ToString());	//配列数変換

			// Each child of stage_gimmic is a gimmick that UpScreen and BackBtnOnMouseDown find by
			// its object name; its world position here is where it rests.
			int _childCount = stage_gimmic.transform.GetChildCount();
			stage_gimmic_obj = new GameObject[ _childCount ];
			gimmic_pos = new Vector3[ _childCount ];

			for( int i=0; i < _childCount; i++ )
			{
				stage_gimmic_obj[i] = stage_gimmic.transform.GetChild( i ).gameObject;
				gimmic_pos[i] = stage_gimmic_obj[i].transform.position;
			}

			TouchFlag = 0;

			// Only StagePos[0] is read in this class: it is the front slot that gimmicks and the
			// key lock are moved to.
			StagePos = new Vector3[StageSet.Length];
			for( int i=0; i < StageSet.Length; i++ )
			{
				StagePos[i] = StageSet[i].transform.localPosition;
			}

		} // Start

		/// <summary>
		/// The flush takes about 5 s. The lever tilts and its collider is off so it can't be pulled
		/// again. Water fades in, and after 3 s the water, and the dirt the first time only, fade
		/// out. One second later Item[2] appears once, and after another second the lever returns.
		/// </summary>
		private IEnumerator Toiletwash()
		{
			leverSprite.transform.localEulerAngles = new Vector3( 0f, 0f, 20f );//引く向きに回転
			leverSprite.collider.enabled = false;								//bool値がfalseだったらボタンを押せない

			//水スプライトフェードイン
			StartCoroutine(GoAlpha255(WaterSprite, 1f, 
				delegate {
				})
			);

			yield return new WaitForSeconds( 3f );

			//水スプライトフェードアウト
			StartCoroutine(GoAlpha0(WaterSprite, 1f,
				delegate {
				})
			);

			//アイテム未取得なら便器の汚れを消去
			if (!Toiletflg ) {              
				StartCoroutine (GoAlpha0 (DirtySprite, 1f,
				delegate {
				})
				);
			}

			// The item appears 1 s into the 2 s dirt fade-out, when the dirt's alpha is still
			// about 0.5.
			yield return new WaitForSeconds( 1f );

			//アイテム未取得ならアイテムを表示
			if( !Toiletflg )
			{
				Item[2].SetActive(true);
				Toiletflg = true;//見つけたら再度見つからないフラグ
			}
			// The lever comes back once the 2 s fade-out is over.
			yield return new WaitForSeconds( 1f );
			
			leverSprite.transform.localEulerAngles = new Vector3( 0f, 0f, 0f );	//起こした向きに戻す
			leverSprite.collider.enabled = true;								//bool値がtrueだったらボタンを押せる
			
		} // Toiletwash

		//Rタブ押したらRメモ開く
		void memo_R(){		
			// Opening first puts back every gimmick and the key lock. If the L memo is already
			// open, both are shown together as MemoRLUp, with Item[0] and Item[3] switched on and
			// both memo item views cleared in ItemManager.
			if( !MemoRflg ){
				for ( int i = 0; i < stage_gimmic_obj.Length; i++ ) {                           //開いてる状態に他のタブ押されても閉じる
					BackBtnOnMouseDown( stage_gimmic_obj[i].name );
				}
				BackBtnOnMouseDown( "KeyLock" );

				if (MemoLflg) {
					UpScreen( "MemoRLUp" );																//Lが開いているときにRを押したらRLメモUp表示
					Item[0].SetActive(true);                                                            //アイテム０が非アクティブ状態だったらアクティブ状態に
					Item[3].SetActive(true);															//アイテム３を押したとき裏面をみれるように
					ItemManager.SendMessage( "UseItemViewDisable" , "memo_R" );                         //RL見るときにメモRのアイテムライズ消す
					ItemManager.SendMessage( "UseItemViewDisable" , "memo_L" );                       
				} else { 
					UpScreen( "MemoRUp" );                                                             //なにもない状態でRを押したらRメモ表示
				}

				MemoRflg = true;
			}
			else if( MemoRflg ){
				BackBtnOnMouseDown( "MemoRUp" );//R閉じる
				// Closing clears only MemoRflg; MemoLflg stays set.
				MemoRflg = false;
			}
		} //memo_R

		//Lタブ押したらLメモ開く
		void memo_L(){		
			// Mirror of memo_R with the sides swapped; either tab opened while the other is open
			// gives the same MemoRLUp view.
			if( !MemoLflg ){
				for ( int i = 0; i < stage_gimmic_obj.Length; i++ ) {                           //開いてる状態に他のタブ押されても閉じる
					BackBtnOnMouseDown( stage_gimmic_obj[i].name );
				}
				BackBtnOnMouseDown( "KeyLock" );

				if (MemoRflg) {
					UpScreen( "MemoRLUp" );																//Rが開いているときにLを押したらRLメモUp表示
					Item[0].SetActive(true);                                                            //アイテム０が非アクティブ状態だったらアクティブ状態に
					Item[3].SetActive(true);															//アイテム３を押したとき裏面をみれるように
					ItemManager.SendMessage ("UseItemViewDisable" , "memo_R");                          //RL見るときにメモRのアイテムライズ消す                     
					ItemManager.SendMessage ("UseItemViewDisable" , "memo_L");
				} else { 
					UpScreen( "MemoLUp" );                                                             //なにもない状態でLを押したらLメモ表示
				}

				MemoLflg = true;
			}
			else if( MemoLflg ){                
				BackBtnOnMouseDown( "MemoLUp" );//L閉じる
				MemoLflg = false;
			}
		} //memo_L

		//タブセットした状態のメモクリック
		void memo_set_up(){											
			// Opening drops the film view in ItemManager if it is up. Closing also clears
			// FilmBtnflg, which lets film_ss open FilmUp again.
			if( !MemoRLflg ){
				for ( int i = 0; i < stage_gimmic_obj.Length; i++ ) {                          //開いてる状態に他のタブ押されても閉じる    
					BackBtnOnMouseDown( stage_gimmic_obj[i].name );
				}
				BackBtnOnMouseDown( "KeyLock" );

				if(Filmflg) {                                                                  //フィルム拡大のスプライトが開いてる状態でメモを押したらフィルムのスプライト消す
					ItemManager.SendMessage ("UseItemFrameDisable" , "film_ss");        
					Filmflg = false;
				}
				UpScreen( "MemoSetUp" );                                                       //メモセットのスプライト表示
				MemoRLflg = true;
			}
			else if( MemoRLflg ){
				BackBtnOnMouseDown( "MemoSetUp" );                                             //他のアイテムを押したらメモセットのスプライト消す
				MemoRLflg = false;
				FilmBtnflg = false;
			}

			// This runs after either branch, so only an opened memo set hides the finger icon.
			if(MemoRLflg) {
				FilmFingerUp.gameObject.SetActive(false);                                        //メモセット開いたら指のアイコン非表示
			}
		}

		//指でフィルムを拡大するスプライトを開く
		void film_ss(){
			// With FilmBtnflg set (key lock showing), opening skips closing gimmicks and showing
			// FilmUp, and only shows the movable finger icon over the key lock. Otherwise it puts
			// every gimmick back, drops the memo set and shows FilmUp.
			if( !Filmflg ){
				if( !FilmBtnflg ){
					
					for ( int i = 0; i < stage_gimmic_obj.Length; i++ ) {                             //開いてる状態に他のタブ押されても閉じる
						BackBtnOnMouseDown( stage_gimmic_obj[i].name );
					}
					BackBtnOnMouseDown( "KeyLock" );

					if(MemoRLflg) {
						ItemManager.SendMessage ("UseItemFrameDisable" , "memo_set_up");           //フィルムのスプライト開いているときにメモセットのスプライト消す
						MemoRLflg = false;
					}
					
					UpScreen( "FilmUp" );                                                          //フィルム拡大スプライト表示
				}
				FilmFingerUp.gameObject.SetActive(true);										   //移動できる指アイコン表示
				Filmflg = true;
			}
			else if( Filmflg ){
				BackBtnOnMouseDown( "FilmUp" );												       //キーロック出てる状態でフィルム押したら閉じる
				FilmFingerUp.gameObject.SetActive(false);										   //フィルム開いた状態から消したら指のアイコン消す
				Filmflg = false;
			}

			
		}

		private void BtnOnMouseDown( int Btn_num )
		{
			TouchFlag = Btn_num;
		}

		/// <summary>
		/// Compares only when exactly BtnSize digits are held. NumBtn puts each new digit at index
		/// 0, so ClearCheckCnt is matched against the digits newest first: entering 3 then 7 gives
		/// NumberCnt {7, 3}. A wrong digit or a wrong count zeroes the entries and counters and
		/// sends Error to BtnManager.
		/// </summary>
		private void GoBtnOnMouse()
		{
			if( CheckCnt == BtnSize)							//入力した数が指定数と同じか
			{
				//入力した数がクリア数値と比較
				for( int s=0; s<CheckCnt; s++ )
				{
					if ( NumberCnt[s] == ClearCheckCnt[s])	//入力した数がクリア数値と同じとき
					{
						GoCnt++;							//加算
					}
					else
					{
						//間違い数値  0に戻す
						for( int t=0; t <= CheckCnt; t++ )
						{
							NumberCnt[t] = 0;
						}
						CheckCnt = 0;
						GoCnt = 0;
						BtnManager.SendMessage ( "Error" );
						return;
					}
				}
				//Goボタン押したときに比較してOK出たら次のステージに行く
				if( GoCnt == CheckCnt )
				{
					Door.SendMessage( "ClearState", true );
					BtnManager.SendMessage( "ClearFlgOn" );
					Debug.Log("OKOK");
				}
			}
			else
			{
				//間違い数値 0に戻す
				for( int i = 0; i < BtnSize; i++ )
				{
					NumberCnt[i] = 0;
				}
				CheckCnt = 0;
				GoCnt = 0;
				//SE
				SoundManager.Instance.PlaySE(3);
				BtnManager.SendMessage ( "Error" );
			}

			return;
		}

		void NumBtn( int BtnNum )
		{
			// Pushes the pressed digit in at index 0 and moves the held ones up, taking at most
			// ten digits (CheckCnt 0 to 9). Example: holding {7, 3} with CheckCnt 2, pressing 5
			// copies [1] to [2] and [0] to [1], giving {5, 7, 3} and CheckCnt 3.
			if( CheckCnt <=9 )
			{
				for( int i = 9; i > 0; i-- )
				{
					if( CheckCnt >= i )
					{
						NumberCnt[i] = NumberCnt[ ( i - 1) ];
					}
				}
			
				NumberCnt[0] = BtnNum;
				CheckCnt++;
			}
		}
	
		void ClearBtn()
		{
			// Removes the newest digit by moving later entries down one place: {5, 7, 3} with
			// CheckCnt 3 becomes {7, 3, …} with CheckCnt 2. It does nothing when no digit is held.
			if( CheckCnt > 0 )
			{
				for( int k = 0; k < 9; k++ )
				{
					if( CheckCnt >= k )
					{
						NumberCnt[ k ] = NumberCnt[ ( k + 1 ) ];
					}
				}
				CheckCnt--;
			}
		}

		/// <summary>
		/// Brings the key lock to the front slot as UpScreen does, but without stopping other
		/// sounds or changing BtnManager's scale state, and records it in UpScreenGimmic.
		/// </summary>
		private void DoorNg() {
			UpScreenGimmic = "KeyLock";
			SoundManager.Instance.PlaySE(1);//音がなる
			KeyLock.transform.position = new Vector3( StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z );

			FilmBtnflg = true;
		}


		/// <summary>
		/// Alpha is written as sec - aTime, so it falls from sec toward 0. Since aTime grows by
		/// half of deltaTime, sec = 1 takes about 2 s of real time. cb runs after the fade ends.
		/// </summary>
		public IEnumerator GoAlpha0( tk2dSprite sprite, float sec, Action cb)
		{
			var aTime = 0f;
			while( aTime < sec)
			{
				aTime += Time.deltaTime/2;
				sprite.color = new Color( sprite.color.r, sprite.color.g,sprite.color.b,(sec-aTime));
				yield return 0;
			}
			if( cb != null )
			{
				cb();
			}
			yield return 0;
		} //GoAlpha0


		/// <summary>
		/// Alpha rises as aTime / sec and reaches 1 after about 2 × sec seconds of real time; cb
		/// runs afterwards if one is given.
		/// </summary>
		public IEnumerator GoAlpha255( tk2dSprite sprite, float sec, Action cb )
		{
			var aTime = 0f;
			while( aTime < sec)
			{
				aTime += Time.deltaTime/ 2;
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
				yield return 0;
			}
			if( cb != null )
			{
				cb();
			}
			yield return 0;
		} //GoAlpha255

		//時計マーク押したときにシーンを切り替える
		void StageCenter( bool stat )
		{
			// Stores the inverse of stat in StageStat.
			if ( !stat )
            { 
				//もう一度シーンを切り替えれるよう
				StageStat = true;
			}
				
			else if( stat )
			{
				//もう一度シーンを切り替えれるよう
				StageStat = false;
			}
		}
	

		/// <summary>
		/// Hides the taken item by name, for example Item2; GameObject.Find only finds active
		/// objects. When both memos are open, the combined MemoRLUp view is sent back 1 s later.
		/// </summary>
		private IEnumerator ItemGet( int ItemNum )
		{
			GameObject.Find( "Item"+ItemNum ).SetActive( false );
			if( MemoRflg && MemoLflg ) {
				yield return new WaitForSeconds( 1f );
				BackBtnOnMouseDown( "MemoRLUp" );
			}
		}

		//SpriteUp用
		void UpScreen( string UpScreenName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE(1);

			// Memo and film overlays leave BtnManager's scale state alone; any other name sends
			// ScaleUpStat false.
			if( UpScreenName != "MemoLUp" && UpScreenName != "MemoRUp" && UpScreenName != "MemoSetUp" && UpScreenName != "MemoRLUp" && UpScreenName != "FilmUp" ){
				BtnManager.SendMessage( "ScaleUpStat", false);
			}
			
			
			// The KeyLock branch sits inside the loop, so it runs only when stage_gimmic has at
			// least one child. A name matching no child and not KeyLock moves nothing. Gimmicks go
			// to z -70; the key lock keeps its own z.
			for ( int i = 0; i < stage_gimmic_obj.Length; i++ )
			{
				if( UpScreenName == stage_gimmic_obj[i].name )
				{
					stage_gimmic_obj[i].transform.position = new Vector3( StagePos[0].x, StagePos[0].y, -70f );
					break;
				}else 
				if( UpScreenName == "KeyLock" )
				{
					KeyLock.transform.position = new Vector3( StagePos[0].x, StagePos[0].y, KeyLock.transform.position.z );
					FilmBtnflg = true;
					break;
				}
			}
		}//UpScreen

		private void BackBtnOnMouseDown( string BackBtnName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE(0);

			// This list leaves out MemoRLUp and FilmUp, so closing those sends ScaleUpStat true
			// although UpScreen sent no false for them.
			if ( BackBtnName != "MemoLUp" && BackBtnName != "MemoRUp" && BackBtnName != "MemoSetUp" ) {
				BtnManager.SendMessage( "ScaleUpStat", true );
			}

			// Puts the named gimmick back at its Start position, or the key lock back at
			// KeyLockPos with FilmBtnflg cleared. As in UpScreen, the KeyLock case needs at least
			// one gimmick child.
			for( int i = 0; i < stage_gimmic_obj.Length; i++ )
			{
				if( BackBtnName == stage_gimmic_obj[i].name )
				{
					stage_gimmic_obj[i].transform.position = gimmic_pos[i];
					break;
				}else
				if ( BackBtnName == "KeyLock" ){
					KeyLock.transform.position = KeyLockPos;
					FilmBtnflg = false;
					break;
				}
			}
		}//BackBtnOnMouseDown

	
	} //class Manager
	
} //namespace datsugoku.men5
