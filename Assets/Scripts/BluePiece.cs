/*
 * A collectible blue piece that counts once toward the blue total. It stays gone across sessions
 * because it stores 1 in PlayerPrefs under its own object name.
 */
using UnityEngine;

public class BluePiece : MonoBehaviour {

	private HUD gameHUD;
	
	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			// Already collected in an earlier session, so it is deactivated at once.
			Destroy ();		
		} else {
			gameHUD = GameObject.Find ("HUD").GetComponent<HUD>();
		}
	}
	
	void hit(){

		if (gameHUD != null) {
			gameHUD.addBlue ();		
		}

		GetComponent<ParticleEmitter>().emit = true;
		GetComponent<Collider2D>().enabled = false;
		// Passing an argument selects UnityEngine.Object.Destroy, not the parameterless method
		// below.
		Destroy (transform.GetChild (0).gameObject);
		Invoke ("Destroy", 1.5f);
	}

	void Destroy () {
		PlayerPrefs.SetInt(gameObject.name,1);
		gameObject.SetActive (false);	
	}
}
