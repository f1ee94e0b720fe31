/*
 * A click sends Fadeout to FadeInAnime, plays the clear sound and disables this object's collider,
 * so it fires once.
 */
using UnityEngine;

public class ClearObj : MonoBehaviour 
{
	
	public GameObject FadeInAnime;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void OnMouseDown()
	{
		FadeInAnime.SendMessage("Fadeout");
		Singleton<SoundManager>.Instance.PlaySE((int)SoundManager.SE.Clear,false);		
		
		collider.enabled = false;
	}
}
