/*
 * Ending trigger: stops the player's fall, starts the camera zoom and hides the pause button, then
 * destroys itself so it can fire only once.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {

	void eventActive () {
		GameObject.Find ("Player").SendMessage ("stopFall");
		Camera.main.SendMessage ("zoomIn");
		GameObject.Find ("PauseButton").SetActive (false);
		Destroy (gameObject);
	}

}
