/*
 * Turns a sandglass by tilting the phone: SandGlass() toggles SandGlassflg, and while it is set
 * and the glass is not yet cleared, Update rotates the object; at the target angle it plays the
 * animation once and sends OpenWindow to Manager.
 */
using UnityEngine;

public class Sandglass : MonoBehaviour {

	public tk2dSpriteAnimator SandfGlassAnime;
	public GameObject Manager;
	
	private float Angley;
	private float Anglez;

	public bool SandGlassflg;						//砂時計判定
	public bool SandGlassClearflg; 					//クリア条件
	
	void Start () 
	{
	}
	
	void Update () 
	{
		if ( SandGlassflg && !SandGlassClearflg )										//砂時計押したら移動させる
		{
			Anglez = Input.acceleration.z;												//スマホ数値
			Angley = Input.acceleration.y;												//縦向きに起こしたとき動かす

			if ( Angley > 0.5f && Anglez > -0.4f && Anglez < 0.4f )
			{
				transform.localEulerAngles = new Vector3( 0f, 0f, (transform.localEulerAngles.z - Angley) );

				// localEulerAngles reads back in 0 to 360, so from 0 the angle wraps to near 360
				// and this fires after about half a turn.
				if ( transform.localEulerAngles.z <= 180 )
				{
					SandGlassflg = false;
					SandGlassClearflg = true;
					
					SandfGlassAnime.transform.localEulerAngles = new Vector3 ( 0f, 0f, 0f );
					SandfGlassAnime.Play( "SandGlass" );
					
					Manager.SendMessage ( "OpenWindow" );
				}
			}
		}
	}
	
	//砂時計押したときに砂時計動くフラグ
	void SandGlass(){			
		if( !SandGlassflg ){
			SandGlassflg = true;
		}else if( SandGlassflg){
			SandGlassflg = false;
		}
	}//SandGlass
}
