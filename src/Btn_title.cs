using UnityEngine;
using System.Collections;

public class Btn_title : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads Title one second after StartCoroutine; a plain call runs nothing.
	/// </summary>
	IEnumerator StartTitle(){
		yield return new WaitForSeconds(1.0f);
		
		Application.LoadLevel("Title");
	}
}
