/*
 * Shows a message sprite chosen by the saved stage number and forwards clicks to StageManager.
 */
using UnityEngine;

public class NendViewWaku : MonoBehaviour {
	private GameObject StageManager;
	public tk2dSprite Message;

	void Awake()
	{
		StageManager = GameObject.Find("StageManager");
	}
	
	void Start()
	{
		int StageNo = PlayerPrefs.GetInt("StageNo");//ステージ番号取得
		// Stage 3, for example, selects sprite "Message_3".
		Message.SetSprite("Message_" + StageNo);
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		StageManager.SendMessage("StageMove");
	}

	void StageSelect()
	{
		StageManager.SendMessage("StageSelectMove");
	}
}
