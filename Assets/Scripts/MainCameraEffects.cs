/*
 * Applies random camera distortions and runs the ending zoom. applyRandomEffect picks one of 12
 * cases combining field of view, roll and an overlay toggle. From the 12th call on, each call has
 * a 3-in-10 chance to send changeCam to this object. zoomIn starts the end sequence, which widens
 * the view in steps until it wipes saved data and loads LoadMenu.
 */
using UnityEngine;

public class MainCameraEffects : MonoBehaviour {

	public GameObject offcamera;
	private bool b_offcamera;

	public GameObject textEnd1, textEnd2, whitePanel;

	private int countEffect;

	private int defaultFOV = 16;


	// Use this for initialization
	void Start () {
		offcamera.SetActive(false);
		b_offcamera = false;
	}
	
	void applyRandomEffect () {

		// Integer Range excludes the maximum, so effect runs from 0 to 11; cases 3 and 7 both only
		// reset.
		int effect = Random.Range(0,12);

		countEffect ++;

		switch (effect) {
			case 0:
				randomFOV();
				break;		
			case 1:
				toggleOffCamera();
				break;
			case 2:
				lightCameraShift();
				break;
			case 3:
				resetVals();
				break;
			case 4:
				heavyCameraShift();
				break;
			case 5:
				randomFOV();
				lightCameraShift();
				break;
			case 6:
				randomFOV();
				heavyCameraShift();
				break;
			case 7:
				resetVals();
				break;
			case 8:
				randomFOV();
				lightCameraShift();
				toggleOffCamera();
				break;
			case 9:
				randomFOV();
				heavyCameraShift();
				toggleOffCamera();
				break;
			case 10:
				randomFOV();
				lightCameraShift();
				break;
			case 11:
				resetVals();
				lightCameraShift();
				break;
			}

		if (countEffect >= 12) {
			// Only the values 0, 1 and 2 pass, a 30% chance.
			if (Random.Range(0, 10) < 3) {
				gameObject.SendMessage ("changeCam");
			}
		}
		}

	void resetVals () {
		Camera.main.fieldOfView = defaultFOV;
		Camera.main.transform.rotation = Quaternion.Euler (0, 0, 0);
		offcamera.SetActive(false);
		b_offcamera = false;
		}

	void randomFOV () {
		// Integer range, so the field of view is 14 to 29 degrees.
		Camera.main.fieldOfView = Random.Range(14,30);
		}

	void heavyCameraShift () {
		Camera.main.transform.rotation = Quaternion.Euler(0,0,Random.Range(0,360));
		}

	void lightCameraShift () {
		// Integer range, so the roll is -5 to 4 degrees.
		Camera.main.transform.rotation = Quaternion.Euler(0,0,Random.Range(-5,5));
		}

	void toggleOffCamera () {
		if (b_offcamera) {
			offcamera.SetActive(false);
			b_offcamera = false;		
		} else {
			offcamera.SetActive(true);
			b_offcamera = true;		
		}
		}

	void zoomIn () {
		Camera.main.fieldOfView = 5;
		textEnd1.SetActive (true);
		textEnd2.SetActive (true);
		whitePanel.SetActive (true);
		// These timers run in parallel: widening starts 5 s after zoomIn (3 s here plus 2 s in
		// finalZoom), and the panel fade starts at 20 s.
		Invoke ("fade", 20);
		Invoke ("finalZoom", 3);
		}

	void fade () {
		whitePanel.SendMessage ("fade");
		}

	void finalZoom () {
		Invoke ("increaseZoom", 2);
		}

	void increaseZoom () {
		Camera.main.fieldOfView += 8;
		Invoke ("increaseZoom", 2);

		// Starting from 5, the view grows by 8 every 2 s and reaches 117 on the 14th step, about
		// 31 s after zoomIn.
		if (Camera.main.fieldOfView >= 115) {
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("LoadMenu");
		}
	}
}
