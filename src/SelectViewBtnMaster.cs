using UnityEngine;

public class SelectViewBtnMaster : MonoBehaviour {

	public GameObject SelectView;

	public GameObject Stage;
	public GameObject[] Direction = new GameObject[2];
	public int StageChangeCnt =0;


	public int SelectStageNum = 0;

	float StartX;

	// Use this for initialization
	void Start () {
		StartX = Stage.transform.localPosition.x;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SelectStageBtn(int stagenum){
		// Scene name is the number plus "st": 3 loads "3st", which must be in the build.
		Application.LoadLevel(stagenum+"st");
	}

	void NextView(){


		// StageChangeCnt stays in 0..4, five pages; each step slides Stage 640 local units, so
		// page 2 sits at -1280 from the start, even when the tap comes mid-slide.
		if(StageChangeCnt<4){

			Direction[0].SetActive(true);
			Direction[1].SetActive(true);

			StageChangeCnt++;

			Go.to(Stage.transform, 0.2f, new GoTweenConfig()
			      .localPosition(new Vector3(StartX-640*StageChangeCnt,Stage.transform.localPosition.y,Stage.transform.localPosition.z),false)
			      .onComplete((c)=>
			            {
			            }
			    )
			);

		}

		// Direction[1] hides on the last page and Direction[0] on the first.
		if(StageChangeCnt==4){
			
			Direction[1].SetActive(false);
			
		}

	}

	void PrevView(){



		if(StageChangeCnt>0){

			Direction[0].SetActive(true);
			Direction[1].SetActive(true);

			StageChangeCnt--;
			
			Go.to(Stage.transform, 0.2f, new GoTweenConfig()
			      .localPosition(new Vector3(StartX-640*StageChangeCnt,Stage.transform.localPosition.y,Stage.transform.localPosition.z),false)
			      .onComplete((c)=>
			            {
			            }
			    )
			);
		}



		if(StageChangeCnt==0){
			
			Direction[0].SetActive(false);
			
		}



	}


}
