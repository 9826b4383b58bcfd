/*
 * Flickers the menu background on a timer and turns taps into Click messages. initialRoutine
 * blinks it over 1.2 s; from 3 s on, regularRoutine shows it for 0.2 s every 3 s.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public GameObject background;

	RaycastHit hit;

	// Use this for initialization
	void Start () {
		initialRoutine ();
	}
	
	void initialRoutine () {
		Invoke ("backgroundOff", 0.3f);
		Invoke ("backgroundOn", 0.6f);
		Invoke ("backgroundOff", 0.9f);
		Invoke ("backgroundOn", 1.1f);
		Invoke ("backgroundOff", 1.2f);
		Invoke ("regularRoutine", 3f);
		}

	void regularRoutine () {
		Invoke ("backgroundOn", 0.1f);
		Invoke ("backgroundOff", 0.3f);
		Invoke ("regularRoutine", 3f);
		}

	void backgroundOff () {
		background.SetActive(false);
		}

	void backgroundOn () {
		background.SetActive(true);
		}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			// Uses 3D physics, so only objects with 3D colliders can be hit.
			if (Physics.Raycast(ray, out hit)){

				// Layer 5 is Unity's built-in UI layer, and only objects on it receive Click.
				if(hit.transform.gameObject.layer == 5){
					hit.transform.gameObject.SendMessage ("Click");
				}
			}	
		}

	}
}
