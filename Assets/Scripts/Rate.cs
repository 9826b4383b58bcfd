/*
 * On Click, opens a fixed web page in the system browser.
 */
using UnityEngine;

public class Rate : MonoBehaviour {

	void Click () {
		Application.OpenURL("https://social.example/game-developer");
	}
}
