/*
 * A collectible red piece that counts once toward the red total. Its collected state persists in
 * PlayerPrefs under its own object name.
 */
using UnityEngine;

public class RedPiece : MonoBehaviour {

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
	
	// Update is called once per frame
	void Update () {
	
	}


	void hit(){

		if (gameHUD != null) {
			gameHUD.addRed ();		
		}
		GetComponent<ParticleEmitter>().emit = true;
		// Disabling the collider first keeps the piece from being hit twice during the 1.5 s
		// delay.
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
