/*
 * Loads the scene named Level when this object receives Click.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {

	void Click () {
		Application.LoadLevel ("Level");
	}

}
