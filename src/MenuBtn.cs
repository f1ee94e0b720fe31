/*
 * Leaves the current scene after a one-second delay by destroying the persistent Master object and
 * loading Title or StageSelect.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class MenuBtn : MonoBehaviour {

	public GameObject HomeBtn;
	public GameObject SelectBtn;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator HomeBtnGo()
	{
		yield return new WaitForSeconds (1f);
		menumove (true);

	}
	IEnumerator SelectBtnGo()
	{
		yield return new WaitForSeconds (1f);
		menumove (false);

	}
	
	void menumove(bool HomeBtnflg){
		
		// Master is destroyed first because it is kept across scene loads.
		Destroy (GameObject.Find ("/Master"));
		//面倒なのでコレクション画面では広告を全ソースコードから消す事とする
		//コレクション画面ではスタートに戻る
		if (Application.loadedLevelName == "Collection") {
			// From the Collection scene, both buttons go to Title and no icon message is sent.
			Application.LoadLevel ("Title");
		} else {
			GameObject.Find("AdWebViewIcon").SendMessage("iconDestory");
			if (HomeBtnflg == true) {
				Application.LoadLevel ("Title");
			}else if(HomeBtnflg == false){
				Application.LoadLevel ("StageSelect");
			}
		}
	}



	void Gohomesean() {
		Application.LoadLevel ("Title");
	}

}
