/*
 * Runs a screen fade. On start it holds for three seconds and then fades the FadeAnime sprites
 * out, and Fadeout fades Bg in before telling StageManager to save. During each fade, the object
 * is moved to x = 320; BasePos restores it afterwards.
 */
using UnityEngine;
using System;
using System.Collections;

public class NewFadeIn : MonoBehaviour {
	public tk2dSprite[] FadeAnime;
	Vector3 BasePos;

	public GameObject BarManager;
	public GameObject StageManager;
	public GameObject Bg;

	void Awake()
	{
		BasePos = transform.position;
		Debug.Log ("BasePos" + BasePos);
	}

	// Use this for initialization
	IEnumerator Start () {
		transform.position = new Vector3 (320, transform.position.y, transform.position.z);
		yield return new WaitForSeconds (3f);
		StartCoroutine (GoAlpha0 (1.5f));
	}
	
	public IEnumerator GoAlpha0(float sec){
		float aTime = 0;
		
		while (aTime < sec) {
			// Time advances at half speed: with sec 1.5 the alpha, sec minus aTime, starts at 1.5
			// and reaches 0 after about 3 real seconds.
			aTime += Time.deltaTime / 2;
			foreach(tk2dSprite AllFade in FadeAnime){
				AllFade.color = new Color(AllFade.color.r,AllFade.color.g,AllFade.color.b,sec - aTime);
			}			
			yield return 0;
		}
		
		yield return 0;
		foreach(tk2dSprite AllFade in FadeAnime){
		AllFade.renderer.enabled = false;
		Bg.collider.enabled = false;

		}
		// Returns the object to where Awake found it.
		transform.position = BasePos;
		
		yield return 0;
	}

	void Fadeout()
	{
		//調整に時間が係るのでこのまま突っ走る
		Bg.renderer.enabled = true;
		transform.position = new Vector3 (320, transform.position.y, transform.position.z);
		// StageSave runs only after Bg is fully opaque.
		StartCoroutine(GoAlpha255(1f, () => {	
			StageManager.SendMessage("StageSave");
			Debug.Log("SAVE_OK");
		}));
	}
	
	public IEnumerator GoAlpha255(float sec, Action cb) {
		float aTime = 0;
		tk2dSprite Bg_sprite = Bg.GetComponent<tk2dSprite>();

		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			// Alpha rises from 0 to 1; with sec 1 this takes about 2 seconds.
			Bg_sprite.color = new Color(Bg_sprite.color.r, Bg_sprite.color.g, Bg_sprite.color.b, aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}

		yield return 0;
	}
	
	void Adstart()
	{
		BarManager.SendMessage ("AdGo");
	}

	void AdVisibilityOn()
	{
		BarManager.SendMessage ("AdOn");
	}
}
