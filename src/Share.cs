/*
 * Persists across scenes as one instance. It sets the frame-rate target, can show an average FPS,
 * and counts app pauses. Each pause also saves the current scene name and posts saved stats to a
 * server.
 */
using UnityEngine;
using System.Collections;

public class Share : MonoBehaviour
{
	#region システム
	[SerializeField]
	float interval = 1;
	[SerializeField]
	int game_fps = 30;
	[SerializeField]
	bool FpsDrawFlag;
	#endregion
	int frame;
	float frameRate;
	float now_time;	
	public int PauseCount;
	public string PauseStage;
	
	void Awake ()
	{
		//テキストコンポーネントをつける
		gameObject.AddComponent ("GUIText");
		
		guiText.anchor = TextAnchor.LowerLeft;
		if (Application.platform == RuntimePlatform.Android) {
			guiText.fontSize = 40;
		}
		
		Debug.Log (guiText.font);
		//オブジェクトの名前が同じだったら、同じオブジェクトを検索
		if (GameObject.Find (gameObject.name) != gameObject) {
			//同じオブジェクトは消して、新しい方はシーンに残す
			Destroy (gameObject);
		} else {
			//オブジェクトを削除しない
			DontDestroyOnLoad (gameObject);
		}
	}
	
	void Start () {
		// The frame rate is capped at game_fps, 30 by default.
		Application.targetFrameRate = game_fps;
		PauseCount = PlayerPrefs.GetInt ("pausecount");
		PauseStage = PlayerPrefs.GetString ("pausestage");
	}
	
	void Update () {
		guiText.enabled = FpsDrawFlag;
		//frameRateを計算
		now_time += Time.deltaTime;
		// The frame rate is summed per frame and averaged each interval: 30 frames at 1/30 s each
		// with timeScale 1 sum to 900, giving 30.
		frameRate += Time.timeScale / Time.deltaTime;
		frame++;
		
		//interval秒周期に処理
		if (now_time >= interval) {
			//平均FPSを計算
			float fps = frameRate / frame;
			
			//テキストにFPSを表示
			guiText.text = "FPS: " + fps.ToString();
			
			//時間、FPS平均、FPS合計を初期化
			now_time = 0;
			frameRate = 0;
			frame = 0;
		}
		
	}
	
	void OnApplicationPause(bool pause) {
		if (pause) {
			// Each pause updates the stored count before the post reads it back from PlayerPrefs.
			PauseCount ++;
			PlayerPrefs.SetInt("pausecount",PauseCount);
			PlayerPrefs.SetString("pausestage",Application.loadedLevelName);
			StartCoroutine (logToServer ());
		}
	}

	IEnumerator logToServer() {
		Debug.LogWarning("GetItemCnt" + PlayerPrefs.GetInt("GetItemCnt"));
		WWWForm form = new WWWForm ();
		form.AddField ("myHash", PlayerPrefs.GetInt("myHash"));
		form.AddField ("MyScore", PlayerPrefs.GetInt("MyScore"));
		form.AddField ("os", PlayerPrefs.GetInt("os"));
		form.AddField ("getitemcount", PlayerPrefs.GetInt ("GetItemCnt"));
		form.AddField ("pausecount", PlayerPrefs.GetInt ("pausecount"));
		form.AddField ("pausestage", PlayerPrefs.GetString ("pausestage"));
		WWW www = new WWW ("http://game-server.example/prison/clear_update.php", form);
		// Waits for the request to finish; the response is not read.
		yield return www;
	}
}
