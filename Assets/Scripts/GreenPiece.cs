/*
 * A collectible green piece that counts once toward the green total. Its collected state is kept
 * in PlayerPrefs under its own object name, and the check runs in Start.
 */
using UnityEngine;

public class GreenPiece : MonoBehaviour {

	private HUD gameHUD;
	
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			// Already collected, so it is deactivated without looking up the HUD.
			Destroy ();		
		} else {
			gameHUD = GameObject.Find ("HUD").GetComponent<HUD>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void hit(){

		if (gameHUD != null) {
			gameHUD.addGreen ();		
		}

		GetComponent<ParticleEmitter>().emit = true;
		GetComponent<Collider2D>().enabled = false;
		// Passing an argument selects UnityEngine.Object.Destroy, not the parameterless method
		// below.
		Destroy (transform.GetChild (0).gameObject);
		// After 1.5 s, which leaves time for the particles, it records the pickup and deactivates.
		Invoke ("Destroy", 1.5f);
	}

	void Destroy () {
		PlayerPrefs.SetInt(gameObject.name,1);
		gameObject.SetActive (false);	
	}
}
