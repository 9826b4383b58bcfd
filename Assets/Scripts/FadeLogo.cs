/*
 * Splash logo: 1.5 s after start it lowers alpha by 0.05 each frame, and it loads Menu once alpha
 * reaches zero.
 */
using UnityEngine;

public class FadeLogo : MonoBehaviour {

	Color c;

	bool startFade;

	// Use this for initialization
	void Start () {
		startFade = false;
		c = GetComponent<Renderer> ().material.color;
		Invoke ("fade", 1.5f);
	}
	
	void fade () {
		startFade = true;
	}

	void Update(){
		if (startFade) {
			// Starting from alpha 1, this takes about 20 frames.
			c.a -= 0.05f;
			GetComponent<Renderer>().material.color = c;

			if (c.a <= 0){
				startFade = false;
				Application.LoadLevel("Menu");
			}
		}
	}
}
