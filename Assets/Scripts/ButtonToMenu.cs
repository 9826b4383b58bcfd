/*
 * Loads the scene named LoadMenu whenever loadMenu is called.
 */
using UnityEngine;

public class ButtonToMenu : MonoBehaviour {

	public void loadMenu () {
		Application.LoadLevel ("LoadMenu");
	}
}
