using UnityEngine;

public class LoadMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {		

		// Restores time scale, since leaving from the pause menu can arrive here with time frozen
		// at 0.
		Time.timeScale = 1;

		Invoke ("load", 1.5f);
	}

	void load () {
		Application.LoadLevel("Menu");
	}
}
