/*
 * On eventActive, erases every PlayerPrefs key and loads the LoadMenu scene.
 */
using UnityEngine;

public class EndGame2 : MonoBehaviour {

	void eventActive () {
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel ("LoadMenu");
	}

}
