using UnityEngine;

public class Gradiant : MonoBehaviour {
	int i = 0;
	int Rotation_cnt = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		i++;
		
		// Integer division gives one degree every two frames: frame 90 is 45 degrees.
		Rotation_cnt = i/2;
		
		transform.rotation = Quaternion.Euler(0, 0, Rotation_cnt);
	}
}
