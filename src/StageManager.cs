/*
 * Tracks stage progress in PlayerPrefs and moves between scenes. Start recounts unlocked girls
 * into GetItemCnt. StageSave records the highest cleared stage, reports to a server when a myHash
 * exists, and loads the next scene. StageMove and StageSelectMove destroy the persistent Master
 * object before loading, since Awake keeps it across loads.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class StageManager : MonoBehaviour {

	public int StageNo = 0;
	public int NextStageNo = 0;

	public bool TitleSetFlg = false; //パズル内、ステージ内からスタート画面へ戻る時に使う
	public bool SelectStageSetFlg = false; //パズル内、ステージ内から、ステージ選択画面に戻る時に使う

	//mainに戻るので崩れないようにしてます
	public GameObject AdWebViewicon;

	//ガール数
	public int[] GirlNum;
	public int ItemGetCnt;
	
	// Use this for initialization
	void Awake(){
		DontDestroyOnLoad(GameObject.Find("/Master")); //シーン移動で消さない
	}

	void Start () {
		//PHPビルドミス用
		if (PlayerPrefs.GetInt ("MyScore") == 11) {
			// A stored score of 11 is rewritten as 12.
			PlayerPrefs.SetInt ("MyScore",12);
		}
				//ガール全開放に達したら開放
		if (PlayerPrefs.GetInt("GetItemCnt") == 10) {
			PlayerPrefs.SetInt("Girl10",1);
			PlayerPrefs.SetInt("Girl11",1);
			PlayerPrefs.SetInt("Girl12",1);
			PlayerPrefs.SetInt("Girl13",1);
			PlayerPrefs.SetInt("Girl14",1);
		}
		GirlNum = new int [15];
		for (int ArrayNum = 0;ArrayNum < GirlNum.Length; ++ArrayNum) {
			GirlNum [ArrayNum]++;
			// Reads keys "Girl0" to "Girl14"; a value of 1 counts as unlocked.
			GirlNum[ArrayNum] = PlayerPrefs.GetInt("Girl" + ArrayNum);
			if (GirlNum [ArrayNum] == 1) {
				ItemGetCnt++; //アイテムを取ったら加算していく
				// GetItemCnt is rewritten on each match, so it ends equal to the final count.
				PlayerPrefs.SetInt("GetItemCnt",ItemGetCnt);
			}
		}
		Debug.Log ("aso_MyScore" + PlayerPrefs.GetInt ("MyScore"));

	}
	// Update is called once per frame
	void Update () {
	
	}

	void StageSave() {
		
		PlayerPrefs.SetInt ("StageNo", StageNo);
		if (!PlayerPrefs.HasKey ("MyScore")) {
									PlayerPrefs.SetInt ("MyScore", StageNo);
			} else if (StageNo > PlayerPrefs.GetInt ("MyScore")) {
									PlayerPrefs.SetInt ("MyScore", StageNo);
		}
		Debug.Log ("StageNo" + StageNo);
		
		if (PlayerPrefs.HasKey ("myHash")) {
			StartCoroutine (logToServer ());
		}
		
		// After stage 11 the game goes to result; otherwise the AdFuture scene loads.
		if (NextStageNo == 11) {
			AdWebViewicon.SendMessage("iconDestory");
			Destroy (GameObject.Find ("/Master"));
			Application.LoadLevel ("result");
		} else {
			Application.LoadLevel ("AdFuture");
		}
	}

	void TitleSet() {
		TitleSetFlg = true;
	}

	void StageSelectSet() {
		SelectStageSetFlg = true;
	}

	void StageMove() { //Viewの切り替え時に、メインに戻るので大丈夫
		Destroy (GameObject.Find ("/Master"));
		// Scene names are the number plus "st", so 4 loads "4st".
		Application.LoadLevel(NextStageNo + "st");
	}

	void StageSelectMove() { //Viewの切り替え時に、メインに戻るので大丈夫
		Destroy (GameObject.Find ("/Master"));
		Application.LoadLevel ("StageSelect");
	}
	
	// ゲームデータをログにして送信
	IEnumerator logToServer() {
		Debug.LogWarning("GetItemCnt" + PlayerPrefs.GetInt("GetItemCnt"));
		WWWForm form = new WWWForm ();
		form.AddField ("myHash", PlayerPrefs.GetInt("myHash"));
		//スコアはステージの数を採用　何をクリアしているかのみわかればいいかなと
		form.AddField ("MyScore", PlayerPrefs.GetInt("MyScore"));
		form.AddField ("os", PlayerPrefs.GetInt("os"));
		form.AddField ("getitemcount", PlayerPrefs.GetInt ("GetItemCnt"));
		WWW www = new WWW ("http://game-server.example/prison/clear_update.php", form);
		yield return www;
	}
}
