/*
 * On Start, places Topbar at the world position of the screen's top-left corner, assigned as its
 * local position, and keeps its original local z.
 */
using UnityEngine;

public class Selectbar : MonoBehaviour {

	public GameObject Topbar;

	// Use this for initialization
	void Start () {
		Vector3 toPos = new Vector3(0, Screen.height, Topbar.transform.position.z);
		float TopbarStanerdZ = Topbar.transform.localPosition.z;
		

		Topbar.transform.localPosition = Camera.main.ScreenToWorldPoint(toPos);
		Topbar.transform.localPosition = new Vector3(Topbar.transform.localPosition.x, Topbar.transform.localPosition.y, TopbarStanerdZ);



	}
}
