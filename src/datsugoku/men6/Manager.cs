/*
 * Runs the datsugoku.men6 stage with the same gimmick layout as men5: Start caches positions,
 * UpScreen brings a named gimmick or the key lock to the front slot, and BackBtnOnMouseDown
 * returns it. UpScreen also changes stage state by name. Opening MetronomeUp lets Update count
 * phone swings along the x axis, and opening WindowUp restarts the plane flight. Opening KanshuUp
 * hands out Item1 once the newspaper was seen. BtnChange checks six swings against a fixed
 * right/left pattern and on success tells Door and BtnManager the stage is clear. OpenWindow sets
 * the window sprites and Planeflg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace datsugoku.men6 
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
		private bool StageStat = true;				//時計マーク押したときにシーンを切り替える
		
		/// <summary>
		/// Set by ItemGet(1); once it is true, KanshuUp no longer offers Item1.
		/// </summary>
		public bool Spyflg;							//アイテム１（スパイの団体）
		public tk2dSprite KanshuUpSprite;           //閲兵式の表示と差し替え用
		/// <summary>
		/// Set when NewsPaperUp opens; KanshuUp offers Item1 only after this.
		/// </summary>
		public bool NewsPaperflg;					//アイテム２（新聞）
		public GameObject Item1;                    //アイテム取得させる用
		public GameObject Hukidashi;                //吹き出し表示＞出来事で聞いた！か表示


		public GameObject SandGlass;				//アイテム３（砂時計全体）
		public GameObject SandGlassArm;				//砂時計取っ手     
		public bool SandGlassflg;					//砂時計拡大したか
		
		public string UpScreenGimmic = string.Empty; // 画面上部遷移先のギミック名

		/// <summary>
		/// Set by UpScreen("MetronomeUp") and cleared by BackBtnOnMouseDown("MetronomeUp"). Update
		/// reads swings only while it is set and MetronomeClearflg is not.
		/// </summary>
		public bool Metronomeflg;                   //メトロノーム出たか
		public bool MetronomeClearflg;				//クリア条件

		public float MetronomePower;				//メトロノーム振り幅
		/// <summary>
		/// Number of swings recorded in the current try, from 0 to 6; it returns to 0 after a wrong
		/// sixth swing.
		/// </summary>
		public int MetronomeCnt;					//メトロノームのカウント
		/// <summary>
		/// Only element 0 is used. It latches after a counted swing until the phone comes back near
		/// level.
		/// </summary>
		public bool[] MetronomeCntflg;				//鉄板出たか
		/// <summary>
		/// Slot n is 1 when swing n + 1 went to that side; each slot is set on one side only.
		/// </summary>
		public int[] MetronomeLeftCnt = new int[6];					//左のボタン押したか
		public int[] MetronomeRightCnt = new int[6];					//右のボタン押したか
		public tk2dSprite MetronomeRockSprite;		//メトロノーム錠の表示と差し替え
		public tk2dSprite[] LeftBtnSprite = new tk2dSprite[6];				//左のボタンの表示と差し替え
		public tk2dSprite[] RightBtnSprite = new tk2dSprite[6];				//右のボタンの表示と差し替え

		public tk2dSprite[] WindowSprite;					//飛行機飛ばすためのwindow
		public tk2dSprite[] WindowFrameSprite;              //飛行機飛ばすためのwindowframe
		public tk2dSprite PlaneSprite;						//飛行機

		/// <summary>
		/// Set by OpenWindow. It lets WindowUp start PlaneMove, and it makes leaving WindowUp stop
		/// all coroutines.
		/// </summary>
		public bool Planeflg;
		public GameObject KanshuObject;						//閲兵式の隠した丸ボタンを出すための移行用オブジェクト
		/// <summary>
		/// Makes Update show KanshuObject only once.
		/// </summary>
		public bool Kanshuflg;								//閲兵式のclickした数判定
		public int ConstNum;

        #region Direction
        public GameObject[] DirectionBtn;           //弾道したものを押せないようにする上下
        #endregion

        // Use this for initialization
		void Start()
		{
			// Cached before any move; BackBtnOnMouseDown and DeskBackBtnOnMouseDown return the key
			// lock here.
			KeyLockPos = KeyLock.transform.position;

			// The string round trip yields the length itself. NumBtn and ClearBtn reach index 9
			// once eight or more digits are held, so NumberCnt needs ten slots.
			NumberSize = int.Parse( NumberCnt.Length.ToString() );	//配列数変換
			BtnSize = int.Parse( ClearCheckCnt.Length.ToString());	//配列数変換

			// Child names are what UpScreen, BackBtnOnMouseDown and DeskBackBtnOnMouseDown match,
			// and the world positions cached here are where the children return.
			int _childCount = stage_gimmic.transform.GetChildCount();
			stage_gimmic_obj = new GameObject[ _childCount ];
			gimmic_pos = new Vector3[ _childCount ];

			for( int i=0; i < _childCount; i++ )
			{
				stage_gimmic_obj[i] = stage_gimmic.transform.GetChild( i ).gameObject;
				gimmic_pos[i] = stage_gimmic_obj[i].transform.position;
			}

			TouchFlag = 0;

			// Only StagePos[0], the front slot, is read in this class.
			StagePos = new Vector3[StageSet.Length];
			for( int i=0; i < StageSet.Length; i++ )
			{
				StagePos[i] = StageSet[i].transform.localPosition;
			}

		} // Start

		//メトロノームの判定
		void Update()
		{

			// Once MetronomeClearflg is set, swings are no longer read, even while the metronome
			// view is open.
			if ( Metronomeflg && !MetronomeClearflg )
			{
				MetronomePower = Input.acceleration.x;//入力値をPowerに投げてる

				// A swing counts when x passes 0.8 (right) or -0.8 (left) while the latch is off.
				// The latch then blocks further counts until x is back within ±0.2. Example:
				// readings 0.9, 0.85, 0.1 give one right swing, with the arm at -20 and then back
				// at 0.
				if (MetronomePower > 0.8f && MetronomeCntflg[0] == false && MetronomeCnt <6 )//右
				{
					MetronomeCnt++;//メトロノームのカウントしてる変数
					MetronomeRightCnt[ MetronomeCnt - 1] = 1;//振ったかどうか判定してるやつ
					BtnChange(1);//右のカウントしたから１を投げて
					SandGlassArm.transform.localEulerAngles = new Vector3( 0f, 0f, -20f );//振った時の角度向き
					MetronomeCntflg[0] = true;//フラグ判定
				}

				if (MetronomePower < -0.8f && MetronomeCntflg[0] == false && MetronomeCnt < 6)//左
				{
					MetronomeCnt++;
					MetronomeLeftCnt[ MetronomeCnt - 1] = 1;

					BtnChange(2);
					SandGlassArm.transform.localEulerAngles = new Vector3( 0f, 0f, 20f );
					MetronomeCntflg[0] = true;
				}

				if ( MetronomePower < 0.2f && MetronomePower > -0.2f && MetronomeCntflg[0] == true )//-0.2から0.2まで
				{
					SandGlassArm.transform.localEulerAngles = new Vector3( 0f, 0f, 0f );//起こす
					MetronomeCntflg[0] = false;
				}
			}
						
			//方向ボタンが両方非表示になったら閲兵式の丸ボタンを表示
			if (!Kanshuflg && DirectionBtn[0].activeSelf == false && DirectionBtn[1].activeSelf == false) 
			{
				KanshuObject.SetActive ( true );
				Kanshuflg = true;
			}


		}//update

		//メトロノーム押した時どっち押したのか
		void BtnChange( int directionnum ) 
		{
			// Called after MetronomeCnt is incremented, so index MetronomeCnt - 1 is the swing
			// just made (0 to 5). The pattern right, left, left, left, right, left can match only
			// once all six slots are filled, because a failed try zeroes them.
			SoundManager.Instance.PlaySE (18);

			if ( directionnum == 1)//右
			{
				//右の見た目を変えてる
				RightBtnSprite[ MetronomeCnt - 1 ].SetSprite("metronome_btn_on");//右のメトロノーム押したときにスプライトを変更

			}

			if ( directionnum == 2)//左
			{
				//左の見た目を変えてる
				LeftBtnSprite[ MetronomeCnt - 1 ].SetSprite("metronome_btn_on");//左のメトロノーム押したときにスプライトを変更
			}

			//振る方向の正解判定
			if ( MetronomeRightCnt[0] == 1 && MetronomeLeftCnt[1] == 1
				 && MetronomeLeftCnt[2] == 1 && MetronomeLeftCnt[3] == 1 && MetronomeRightCnt[4] == 1 && MetronomeLeftCnt[5] ==1 )
			{
				MetronomeClearflg= true;//クリア条件
			}

			//メトロノーム
			if ( MetronomeCnt == 6 && MetronomeClearflg )
			{
				SandGlassArm.transform.localEulerAngles = new Vector3( 0f, 0f, 0f );
				MetronomeRockSprite.SetSprite("metronome_rock_open");//錠鉄板開けたスプライト呼ぶ
                
				tk2dSprite keySprite = GameObject.Find("NumberInputSS").GetComponent<tk2dSprite>();//キーロック開けたスプライト呼ぶ
				keySprite.SetSprite("number_input_open");

				Door.SendMessage( "ClearState", true );//ドア良し
				BtnManager.SendMessage( "ClearFlgOn" );//カーテン良し

                SoundManager.Instance.PlaySE(4);//鉄板開けた音
            }
			else if ( MetronomeCnt == 6 && !MetronomeClearflg )
			{
				MetronomeCnt = 0;//カウントゼロに戻す
				MetronomeRockSprite.SetSprite("metronome_rock_error");//錠鉄板閉まったスプライト呼ぶ

				for (int i = 0; i < 6; i++) 
				{
					RightBtnSprite[i].SetSprite("metronome_btn_off");//右のスプライトボタンを戻す
					MetronomeRightCnt[i] = 0;

					LeftBtnSprite[i].SetSprite("metronome_btn_off");//左のスプライトボタンを戻す
					MetronomeLeftCnt[i] = 0;
				}
			}

		}//ボタン変更SE用途

		private void BtnOnMouseDown( int Btn_num )
		{
			TouchFlag = Btn_num;
		}

		/// <summary>
		/// Same keypad check as in men5. It runs only with exactly BtnSize digits held, and because
		/// NumBtn puts the newest digit at index 0, ClearCheckCnt is matched newest first. A wrong
		/// digit or count zeroes the entries and sends Error.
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
			// Pushes the new digit in at index 0 and moves the held ones up one place, up to ten
			// digits: {7, 3} with CheckCnt 2 and a press of 5 becomes {5, 7, 3} with CheckCnt 3.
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
			// Drops the newest digit by moving later entries down one place; with no digit held it
			// does nothing.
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
		/// Opens the metronome view through UpScreen, which also sets Metronomeflg so Update starts
		/// reading swings, then records the view name in UpScreenGimmic.
		/// </summary>
		private void DoorNg()
		{
			
			SoundManager.Instance.PlaySE(1);
				
			UpScreen( "MetronomeUp" );

			UpScreenGimmic = "MetronomeUp";

		}
		
		#region Kanshu SE
		void Kanshu()
		{
		}
		#endregion 
		#region sandglass_ss
		void sandglass_ss()
		{
			// Opening puts back every gimmick (the key lock is not included here), shows
			// SandGlassUp, and sends SandGlass to the sandglass object, which flips its own flag;
			// closing sends it again. Once the sandglass has cleared, its Update ignores that
			// flag, so these toggles no longer rotate it.
			if( !SandGlassflg )
			{
				for ( int i = 0; i < stage_gimmic_obj.Length; i++ )
				{
					BackBtnOnMouseDown( stage_gimmic_obj[i].name );
				}
				UpScreen( "SandGlassUp" );//円で回して・・・
				SandGlass.SendMessage( "SandGlass" );//回しけるようにSandGlass.cs行く
				SandGlassflg = true;

			}
			else if ( SandGlassflg )
			{
				BackBtnOnMouseDown( "SandGlassUp" );//砂時計拡大したのを戻す
				SandGlass.SendMessage( "SandGlass" );//回し終えたから戻す
				SandGlassflg = false;


			}
		}
		#endregion
		//窓開いて終わったらエンド
		#region 飛行機飛ばす
		private IEnumerator OpenWindow() {

			// Expects at least two window sprites. Setting Planeflg lets the next WindowUp start
			// PlaneMove; sound 17 plays 1.5 s later.
			for (int i = 0; i < 2; i++) 
			{
				WindowSprite[i].SetSprite("main_window_noon");
			}

			Planeflg = true;

			yield return new WaitForSeconds( 1.5f );
			SoundManager.Instance.PlaySE(17);
		}
		
		//-360にしてから2.4秒ごとにコルーチンで移動
		private IEnumerator PlaneMove ()
		{
			//飛行機の初期位置と向き
			yield return new WaitForSeconds( 1f );
			// One cycle takes about 19 s: a 1 s wait, six 1.5 s Go.to tweens started 2.4 s apart,
			// then 6 s before sounds stop and the coroutine starts itself again. Traced leg by
			// leg: first the plane goes from -360 to 360 and turns left. Next, two legs fly to
			// -360 and snap back to 360. A leg then ends at -360 facing right, one flies to 360
			// facing left, and the last ends at -360 facing right.
			PlaneSprite.transform.localPosition = new Vector3 ( -360f, 0f, 0.5f );
			PlaneSprite.transform.localScale = new Vector3 ( 1f, 1f, 1f );
			SoundManager.Instance.PlaySE(16);
			
			//飛んで終わったらx軸を反転させておなじように進むようにする
			Go.to( PlaneSprite.transform , 1.5f, new GoTweenConfig()
			       .localPosition( new Vector3( 360f, 0f, 0.5f ) )
			       .onComplete( c => {
				PlaneSprite.transform.localPosition = new Vector3 ( 360f, 0f, 0.5f );
				PlaneSprite.transform.localScale = new Vector3 ( -1f, 1f, 1f );
			} ) );
			
			yield return new WaitForSeconds( 2.4f );
			Go.to( PlaneSprite.transform , 1.5f, new GoTweenConfig()
			       .localPosition( new Vector3( -360f, 0f, 0.5f ) )
			       .onComplete( c => {
			
				PlaneSprite.transform.localPosition = new Vector3 ( 360f, 0f, 0.5f );
				PlaneSprite.transform.localScale = new Vector3 ( -1f, 1f, 1f );
			} ) );
			
			yield return new WaitForSeconds( 2.4f );
			Go.to( PlaneSprite.transform , 1.5f, new GoTweenConfig()
			       .localPosition( new Vector3( -360f, 0f, 0.5f ) )
			       .onComplete( c => {
				PlaneSprite.transform.localPosition = new Vector3 ( 360f, 0f, 0.5f );
			} ) );
			
			yield return new WaitForSeconds( 2.4f );
			Go.to( PlaneSprite.transform , 1.5f, new GoTweenConfig()
			       .localPosition( new Vector3( -360f, 0f, 0.5f ) )
			       .onComplete( c => {
				PlaneSprite.transform.localScale = new Vector3 ( 1f, 1f, 1f );
			} ) );
			
			yield return new WaitForSeconds( 2.4f );
			Go.to( PlaneSprite.transform , 1.5f, new GoTweenConfig()
			       .localPosition( new Vector3( 360f, 0f, 0.5f ) )
			       .onComplete( c => {
				PlaneSprite.transform.localScale = new Vector3 ( -1f, 1f, 1f );
			} ) );
			
			yield return new WaitForSeconds( 2.4f );
			Go.to( PlaneSprite.transform , 1.5f, new GoTweenConfig()
			       .localPosition( new Vector3( -360f, 0f, 0.5f ) )
			       .onComplete( c => {
				PlaneSprite.transform.localPosition = new Vector3 ( -360f, 0f, 0.5f );
				PlaneSprite.transform.localScale = new Vector3 ( 1f, 1f, 1f );
			} ) );

			//SE終わっても繰り返すようにコルーチンで飛行機移動再開
			yield return new WaitForSeconds( 6f );
			SoundManager.Instance.StopAllSE();

			// In this class, only StopAllCoroutines in BackBtnOnMouseDown("WindowUp") ends this
			// repeating cycle.
			StartCoroutine(PlaneMove());
		}

		#endregion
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
		#region アイテム取得
		private void ItemGet( int ItemNum )// SendMessageで取ったアイテムの番号付きで飛んでくる
		{
			// Finds the item by name, for example Item1, so it must still be active. Taking item 1
			// sets Spyflg, after which KanshuUp shows the plain sprite.
			GameObject.Find( "Item"+ItemNum ).SetActive( false );
            //１なら１のオブジェクトを探して消す 

			if ( ItemNum == 1 )
			{
				Spyflg = true;
			}
		}
		#endregion

		//SpriteUp用
		void UpScreen( string UpScreenName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE(1);

			// Unlike men5, every name sends ScaleUpStat false, including views that are not
			// gimmick children.
			BtnManager.SendMessage( "ScaleUpStat", false);
			
			// The KeyLock branch sits inside the loop, so it needs at least one gimmick child.
			// Gimmicks go to z -70; the key lock keeps its own z.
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
					break;
				}
			}
			// Name-specific state is set after the move, so it applies even when the loop found no
			// matching child.
			if (UpScreenName == "MetronomeUp") 
			{
				Metronomeflg = true;
			}

			if ( UpScreenName == "NewsPaperUp" )
			{
				// DeskBackBtnOnMouseDown stops sounds again and plays sound 0, so the sound 1
				// above is cut off when the newspaper opens.
				NewsPaperflg = true;

				//新聞開いたときデスク戻す
				DeskBackBtnOnMouseDown( "DeskUp" );
			}

			if ( UpScreenName == "WindowUp" )
			{
				//もし飛行機スプライト出てたら飛行機飛ぶようにする
				if ( Planeflg )
				{
					// The plane is reset to the left edge facing right, because leaving WindowUp
					// may have stopped PlaneMove mid-flight.
					PlaneSprite.transform.localPosition = new Vector3 ( -360f, 0f, 0.5f );
					PlaneSprite.transform.localScale = new Vector3 ( 1f, 1f, 1f );
					StartCoroutine(PlaneMove());
				}
			}

			// Item1, the bubble and the hand sprite appear only after the newspaper was opened and
			// before item 1 was taken; otherwise the bubble is hidden and the plain sprite shown.
			if (UpScreenName == "KanshuUp")
			{
				//押したら閲兵式アイテム取得吹き出し表示
				if ( !Spyflg && NewsPaperflg ) 
				{
					Item1.SetActive ( true ); //閲兵式取ったらアイテム表示
					Hukidashi.SetActive ( true ); //吹き出し表示
                    SoundManager.Instance.PlaySE(19);
                    KanshuUpSprite.SetSprite( "kanshu_1_e_up_hand" ); //見た目変更
				} 
				else 
				{
					Hukidashi.SetActive ( false );
                    
                    KanshuUpSprite.SetSprite( "kanshu_1_e_up" );
				}
			}
		}//UpScreen

		private void BackBtnOnMouseDown( string BackBtnName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE(0);

			// Any non-empty name sends ScaleUpStat true, even a name UpScreen never opened.
			if ( BackBtnName != string.Empty )
			{
				BtnManager.SendMessage( "ScaleUpStat", true );
			}

			// Returns a gimmick to its Start position, or the key lock to KeyLockPos; the KeyLock
			// case again needs at least one gimmick child.
			for( int i = 0; i < stage_gimmic_obj.Length; i++ )
			{
				if( BackBtnName == stage_gimmic_obj[i].name )
				{
					stage_gimmic_obj[i].transform.position = gimmic_pos[i];
					break;
				}else
				if ( BackBtnName == "KeyLock" ){
					KeyLock.transform.position = KeyLockPos;
					break;
				}
			}
			// Leaving the metronome pauses swing reading; MetronomeCnt and the recorded slots are
			// kept for the next visit.
			if (BackBtnName == "MetronomeUp") 
			{
				Metronomeflg = false;
			}

			if (BackBtnName == "WindowUp") 
			{
				// StopAllCoroutines stops every coroutine on this component, not only PlaneMove.
				if ( Planeflg )
				{
					StopAllCoroutines();
				}
			}

		}//BackBtnOnMouseDown

		/// <summary>
		/// Does the same put-back as BackBtnOnMouseDown but leaves BtnManager's scale state and the
		/// metronome and plane flags alone. This lets opening the newspaper close the desk without
		/// undoing UpScreen's ScaleUpStat false. An empty name only plays the sound.
		/// </summary>
		private void DeskBackBtnOnMouseDown( string BackBtnName )
		{
			SoundManager.Instance.StopAllSE();
			SoundManager.Instance.PlaySE(0);

			if ( BackBtnName != string.Empty )
			{
				for( int i = 0; i < stage_gimmic_obj.Length; i++ )
				{
					if( BackBtnName == stage_gimmic_obj[i].name )
					{
						stage_gimmic_obj[i].transform.position = gimmic_pos[i];
						break;
					}else
					if ( BackBtnName == "KeyLock" ){
						KeyLock.transform.position = KeyLockPos;
						break;
					}
				}
			}
		}//DeskBackBtnOnMouseDownここまで
	
	} //class Manager
	
} //namespace datsugoku.men6
