/*
 * On eventActive, hides the four colour paths at 0.1 s and shows them again at 0.2 s, so they
 * flicker off for 0.1 s; all four fields must be assigned.
 */
using UnityEngine;

public class ColorPath : MonoBehaviour {

	public GameObject redPath, greenPath, bluePath, yellowPath;

	void eventActive () {
		Invoke ("turnOff", 0.1f);
		Invoke ("turnOn", 0.2f);
		}

	void turnOn () {
		redPath.SetActive (true);
		greenPath.SetActive (true);
		bluePath.SetActive (true);
		yellowPath.SetActive (true);
		}

	void turnOff () {
		redPath.SetActive (false);
		greenPath.SetActive (false);
		bluePath.SetActive (false);
		yellowPath.SetActive (false);
		}


}
