using UnityEngine;

/// <summary>
/// Ramps the renderer's alpha up to opaque once startFade is called.
/// </summary>
public class BlackFadeMenu : MonoBehaviour {

	Color c;
	bool fade;
	// Use this for initialization
	void Start () {
		fade = false;
		c = GetComponent<Renderer> ().material.color;
	}
	
	// Update is called once per frame
	void Update () {
		if (fade) {
			// At 0.05 per frame a fade from alpha 0 takes 20 frames, so its speed depends on frame
			// rate.
			c.a += 0.05f;
			GetComponent<Renderer>().material.color = c;

			if (c.a >= 1){
				fade = false;
			}
		}
	}

	/// <summary>
	/// Moves the quad to local z 1 before fading so it sits in view of the fade.
	/// </summary>
	void startFade(){
		transform.localPosition = new Vector3 (0, 0, 1);
		fade = true;
	}
}
