using UnityEngine;

namespace galmezo.SelectView{
public class SelectViewBar : MonoBehaviour {
	public GameObject Topbar;

	// Use this for initialization
	void Start () {


				// Screens taller than 960 pixels get the bar 155 below the top, others 70; e.g.
				// height 1136 gives y 981.
				if(Screen.height > 960){
					Topbar.transform.position = new Vector3(338,Screen.height-155,-10);
				}else{
					Topbar.transform.position = new Vector3(338,Screen.height-70,-10);
				}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
}
