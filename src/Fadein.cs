/*
 * Fades a tk2dSprite in and out by changing its alpha over time. The sprite is placed in front at
 * start and pushed back after five seconds. Fadeout shows it, enlarges it and brings it forward,
 * then fades it in and sends "StageSave" to StageManager when done.
 */
using UnityEngine;
using System.Collections;

public class Fadein : MonoBehaviour {
	public tk2dSprite sprite;
	public GameObject StageManager;
	public GameObject AdWebViewIcon;
	void Awake () 
	{
		sprite = GetComponent<tk2dSprite> ();
	}

	// Use this for initialization
	IEnumerator Start () 
	{
		transform.position = new Vector3 (318f, 487f, -8f);
		// After five seconds, z becomes 10 so the sprite sits further back.
		yield return new WaitForSeconds (5f);
		transform.position = new Vector3 (transform.position.x, transform.position.y, 10f);
	}

	void Fadeout()
	{
		GetComponent<Renderer> ().enabled = true;
		sprite.scale = new Vector3 (23f, 23f, 1f);
		transform.position = new Vector3 (transform.localPosition.x, transform.localPosition.y, -50f);
		StartCoroutine (GoAlpha255 (0.7f, new System.Action (() => {
			StageManager.SendMessage("StageSave");})));
	}

	public IEnumerator GoAlpha0(float sec, System.Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) 
		{
			// Halving deltaTime makes the fade last twice sec; for 0.7, about 1.4 seconds.
			aTime = aTime + Time.deltaTime / 2f;
			// Alpha starts at sec and drops as aTime grows.
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, sec - aTime);
			yield return 0;
		}
		
		if (cb != null)
		{
			cb();
		}
		yield return 0;
		yield break;
	}
	
	public IEnumerator GoAlpha255(float sec, System.Action cb)
	{
		float aTime = 0f;
		
		while (aTime < sec) 
		{
			aTime = aTime + Time.deltaTime / 2f;
			// Alpha rises from 0 to 1 as aTime reaches sec.
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec );
			yield return 0;
		}
		
		if (cb != null)
		{
			cb();
		}
		yield return 0;
		yield break;
	}
}
