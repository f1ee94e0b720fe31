using UnityEngine;

public class SelectStage : MonoBehaviour {

	public GameObject SelectViewBtnMaster;

	public int SelectStageNum = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void BtnClick(){
		// The receiver must have a SelectStageBtn method taking an int.
		SelectViewBtnMaster.SendMessage("SelectStageBtn",SelectStageNum);
	}
}
