/*
 * Plays this object's attached AudioSource whenever the object is clicked.
 */
using UnityEngine;

public class Bg : MonoBehaviour {
	private const float LINE_WIDTH = 5.0f;
	private LineRenderer line_renderer;	
	private Vector3 localpos;
	private float z_dir;
	
	
	void Start() {
		
	}
	
	void OnMouseDown(){
		audio.Play();	
	}
}
