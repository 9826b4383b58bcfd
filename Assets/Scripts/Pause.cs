/*
 * Toggles a pause overlay. Pausing freezes time and fades the overlay in, then shows the text and
 * buttons. Unpausing fades it out and restores time once the fade ends.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	bool paused;

	public GameObject t_paused, b_quit, b_menu;

	// Use this for initialization
	void Start () {
	}

	public void PauseGame(){

		if (!paused) {
			PauseIn ();
			paused = true;
			Time.timeScale = 0;
		} else {
			PauseOut();
		}
	}

	void PauseIn () {
		transform.position = new Vector3(-103, 1, 2);
		// ignoretimescale is needed because timeScale is 0 once PauseGame returns.
		iTween.FadeTo(gameObject, iTween.Hash("a", 0.75f, "time", 0.3f, "ignoretimescale", true, "onComplete", "bringText"));
	}

	void PauseOut () {
		t_paused.transform.position += new Vector3(0,0,500);
		iTween.FadeTo(gameObject, iTween.Hash("a", 0f, "time", 0.3f, "ignoretimescale", true, "onComplete", "moveAway"));
	}

	void bringText () {
		t_paused.transform.position = transform.position - new Vector3(0,0,2);
		b_menu.SetActive(true);
		b_quit.SetActive(true);
	}

	void moveAway () {
		transform.position = new Vector3(-103,1,500);
		b_menu.SetActive(false);
		b_quit.SetActive(false);
		// paused stays true until the fade-out has finished.
		paused = false;
		Time.timeScale = 1f;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
