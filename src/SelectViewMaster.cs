/*
 * On Start, unlocks stage buttons based on the saved clear count MyScore. For each unlocked entry
 * it enables a button collider, shows a clear label and hides a lock sprite.
 */
using UnityEngine;

public class SelectViewMaster : MonoBehaviour {

	public tk2dSprite[] SelectKoma;
	public tk2dSprite[] StageLock;

	public GameObject[] ClearText;
	int i;

	bool allclear=false;

	public GameObject BarManager;
	// Use this for initialization

	void Awake(){

	}
	void Start () {

	
		
		int ClearNum=PlayerPrefs.GetInt("MyScore");
		Debug.Log (ClearNum);

		// Below 10, buttons and locks use index i and labels use i-1. With 3 cleared, this opens
		// buttons 1 to 3 and labels 0 to 2.
		if(ClearNum<10){
		for(i=1;i<=ClearNum;i++){
			SelectKoma[i].collider.enabled = true;
			ClearText[i-1].SetActive(true);
			
			StageLock[i].gameObject.SetActive(false);
		}
		}else if(ClearNum==10){
			for(i=1;i<=ClearNum;i++){
				SelectKoma[i-1].collider.enabled = true;
				ClearText[i-1].SetActive(true);
				
				StageLock[i-1].gameObject.SetActive(false);
			}
			
		}else{
			for(i=1;i<=9;i++){
				SelectKoma[i].collider.enabled = true;
				ClearText[i].SetActive(true);
				
				StageLock[i].gameObject.SetActive(false);
			}


		}
	         
		
		if(1<=ClearNum){
		ClearText[0].SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {
	}


}
