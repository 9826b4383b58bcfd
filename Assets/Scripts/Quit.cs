/*
 * Closes the application; Application.Quit has no effect in the editor.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	public void quit () {
		Application.Quit();
	}

}
