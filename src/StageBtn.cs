/*
 * Stageselect waits one second and then loads the StageSelect scene.
 */
using UnityEngine;
using System.Collections;

public class StageBtn : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	IEnumerator Stageselect () {


		if(PlayerPrefs.GetInt("NendIconRate")==1){
		}


		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("StageSelect");

	}
}
