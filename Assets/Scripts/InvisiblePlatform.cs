/*
 * Makes the mesh blink. Each blinkRoutine round shows it twice within half a second and then
 * reschedules itself after blinkDelay, which is drawn once in Start.
 */
using UnityEngine;

public class InvisiblePlatform : MonoBehaviour {

	bool on;

	private float blinkDelay;

	void Start () {
		on = false;
		blinkRoutine ();
		blinkDelay = Random.Range(2.7f,4.7f);
	}
	
	// Update is called once per frame
	void Update () {

		
	
	}

	private void blinkRoutine () {

		// Timeline of one round: visible from 0.1 s to 0.3 s, then from 0.4 s to 0.5 s, hidden
		// otherwise.
		Invoke ("appear", 0.1f);
		Invoke ("vanish", 0.3f);
		Invoke ("appear", 0.4f);
		Invoke ("vanish", 0.5f);
		Invoke ("blinkRoutine", blinkDelay);
	}
	

	private void vanish () {
		GetComponent<MeshRenderer>().enabled = false;
	}

	private void appear() {
		GetComponent<MeshRenderer>().enabled = true;
	}
}
