/*
 * Runs two endless title effects that Start launches. A thunder sprite moves to a random x,
 * flashes in and out, and waits one to four seconds before repeating. A light sprite swings back
 * and forth and repeats every 8.5 seconds. Each effect repeats by starting a fresh copy of its own
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class TitleEfect : MonoBehaviour {


	public tk2dSprite ThunderSprite;
	public tk2dSprite LightSprite;
	public float RandomNum=0;
	public float ThunderTime=0;
	public float[] RandomThunder = new float[4];

	// Use this for initialization
	void Start () {

		StartCoroutine(ThunderEfect());
		StartCoroutine(LightEfect());
	}

	IEnumerator ThunderEfect(){


		RandomNum =Random.Range(-200f,200f);

		for(int i=0;i<4;i++){
			RandomThunder[i]=Random.Range(0.1f,0.5f);

		}
		

		ThunderSprite.transform.localPosition=new Vector3(RandomNum,ThunderSprite.transform.localPosition.y,ThunderSprite.transform.localPosition.z);
		
		
		
		 // The four fades start 0.1 seconds apart and run at the same time, each with its own
		 // random length, so a later fade can override an earlier fade's alpha while both run.
		 StartCoroutine(GoAlpha255(ThunderSprite,RandomThunder[0],()=>
		                         {
		}));


		yield return new WaitForSeconds(0.1f);
		 StartCoroutine(GoAlpha0(ThunderSprite,RandomThunder[1],()=>
		{
			
		}));
		
		yield return new WaitForSeconds(0.1f);
		 StartCoroutine(GoAlpha255(ThunderSprite,RandomThunder[2],()=>
		                         {
		}));
		
		yield return new WaitForSeconds(0.1f);
		 StartCoroutine(GoAlpha0(ThunderSprite,RandomThunder[3],()=>
		{
			
		}));
		ThunderTime=Random.Range(1.0f,4.0f);
		
		yield return new WaitForSeconds(ThunderTime);
		StartCoroutine(ThunderEfect());
	}

	IEnumerator LightEfect(){
		
		// The light turns to z 410 in local euler angles over 4 seconds, then tweens its rotation
		// to z -50 over 4 seconds. The 8.5 second wait lets both tweens finish before the next
		// cycle.
		Go.to( LightSprite.transform, 4f, new GoTweenConfig()
	      .localEulerAngles( new Vector3(0,0,410),false)
	      .onComplete((c)=>
	            {
			Go.to( LightSprite.transform, 4f, new GoTweenConfig()
	      .rotation( new Vector3(0,0,-50),false));
	            }
	    )
	);

		yield return new WaitForSeconds(8.5f);
		StartCoroutine(LightEfect());
		
		
		
		
		
	}


	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb){

		float aTime=0;
		while(aTime<sec){
			// Elapsed time grows at half speed, so a fade takes about twice sec in real time. For
			// example, sec 0.4 reaches full alpha after about 0.8 seconds.
			aTime += Time.deltaTime/2;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,aTime/sec);
			yield return 0;
		}
		if(cb!=null) cb();
		yield return 0;
	}

	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb){
		float aTime=0;
		while(aTime<sec){
			aTime += Time.deltaTime/2;
			// Alpha runs from sec down to about 0. For example, sec 0.3 starts at alpha 0.3 and
			// reaches 0 after about 0.6 real seconds.
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,sec-aTime);
			
			yield return 0;
		}
		if(cb!=null) cb();
		
		yield return 0;
	}

}
