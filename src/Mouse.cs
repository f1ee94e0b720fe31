/*
 * A mouse sprite that, when clicked once, flips, runs sideways and then climbs off upward.
 */
using UnityEngine;

public class Mouse : MonoBehaviour {

	// Use this for initialization
	void Start () {

		tk2dSpriteAnimator animation = GetComponent<tk2dSpriteAnimator>();
		animation.Play("Mouse1");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SEID.SE_MOUSE, false);
		tk2dSpriteAnimator animation = GetComponent<tk2dSpriteAnimator>();
		animation.Play("Mouse2");
		// A negative x scale mirrors the sprite to face the other way.
		animation.transform.localScale = new Vector3(-1.0f,1.0f,1.0f);
		Go.to(transform, 0.5f, new GoTweenConfig()
					.localPosition(
			new Vector3(-60, transform.localPosition.y, transform.localPosition.z), false)
					.onComplete ((c) => {
								// Once the run to x = -60 ends, the sprite is turned to 270
								// degrees and moves to y 450 over 1.5 seconds.
								transform.eulerAngles = new Vector3(0, 0, 270);
								Go.to(transform, 1.5f, new GoTweenConfig()
								      .localPosition(
									new Vector3(transform.localPosition.x, 450, transform.localPosition.z), false
									)
								);
							})
							);

		// Disabling the collider makes the click work only once.
		collider.enabled = false;
	}
}
