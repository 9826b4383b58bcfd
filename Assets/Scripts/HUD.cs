/*
 * Keeps per-colour counts of collected pieces, saves each in PlayerPrefs, and shows them on hub
 * labels as "n/100" and on a pop-up label. Each add method raises its colour's pop-up if it is not
 * already up, increments and saves the count, and schedules outHUD 1.5 s later. outHUD lowers
 * every colour that was raised. At 100 a colour is marked complete, its exit object is
 * deactivated, and its hub label is moved 5000 units along z.
 */
using UnityEngine;

using UnityEngine.UI;

public class HUD : MonoBehaviour {

	/// <summary>
	/// t_black is shared by all colours and shows whichever count changed last.
	/// </summary>
	public Text t_blue, t_green, t_red, t_yellow, t_black;
	public TextMesh t_hub_blue, t_hub_green, t_hub_red, t_hub_yellow;
	private int blueCount, greenCount, redCount, yellowCount;
	/// <summary>
	/// outHUD reads these flags to decide which labels get HUDout.
	/// </summary>
	private bool blueOut, greenOut, redOut, yellowOut;
	/// <summary>
	/// Set while the pop-up is visible; the colour flags stop each "in" animation from replaying.
	/// </summary>
	private bool hudOnScreen;

	// Use this for initialization
	void Start () {

		hudOnScreen = false;

		blueOut = false;
		greenOut = false;
		redOut = false;
		yellowOut = false;

		// A missing key reads as 0, so a fresh save starts every count at zero.
		blueCount = PlayerPrefs.GetInt ("blueCount");
		redCount = PlayerPrefs.GetInt ("redCount");
		greenCount = PlayerPrefs.GetInt ("greenCount");
		yellowCount = PlayerPrefs.GetInt ("yellowCount");

		t_hub_blue.text = blueCount.ToString() + "/100";
		t_hub_green.text = greenCount.ToString() + "/100";
		t_hub_red.text = redCount.ToString() + "/100";
		t_hub_yellow.text = yellowCount.ToString() + "/100";
		}

	public void addBlue () {
		// Cancels the pending outHUD, so pickups less than 1.5 s apart keep the pop-up up; pickups
		// at 0 s and 1 s lower it at 2.5 s.
		CancelInvoke ();

		if(!blueOut){
			t_blue.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			blueOut = true;
			hudOnScreen = true;
		}

		// The count is saved on every pickup, so progress survives leaving mid-level.
		blueCount ++;
		PlayerPrefs.SetInt("blueCount",blueCount);
		t_blue.text = blueCount.ToString (); 
		t_black.text = blueCount.ToString ();
		t_hub_blue.text = blueCount.ToString () + "/100"; 

		if (blueCount >= 100) {

			PlayerPrefs.SetInt("BlueComplete", 1);
			GameObject.Find("exitBlue").SetActive(false);
			t_hub_blue.transform.position += new Vector3(0,0,5000);

		}

		Invoke ("outHUD", 1.5f);
	}

	public void addGreen () {
		CancelInvoke ();

		if(!greenOut){
			t_green.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			greenOut = true;
			hudOnScreen = true;
		}
		
		greenCount ++;
		PlayerPrefs.SetInt("greenCount",greenCount);
		t_green.text = greenCount.ToString (); 
		t_black.text = greenCount.ToString (); 
		t_hub_green.text = greenCount.ToString () + "/100"; 

		if (greenCount >= 100) {
			
			PlayerPrefs.SetInt("GreenComplete", 1);
			GameObject.Find("exitGreen").SetActive(false);
			t_hub_green.transform.position += new Vector3(0,0,5000);
			
		}
		
		Invoke ("outHUD", 1.5f);
	}

	public void addRed () {
		CancelInvoke ();

		if(!redOut){
			t_red.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			redOut = true;
			hudOnScreen = true;
		}
		
		redCount ++;
		PlayerPrefs.SetInt("redCount",redCount);
		t_red.text = redCount.ToString (); 
		t_black.text = redCount.ToString (); 
		t_hub_red.text = redCount.ToString () + "/100"; 

		if (redCount >= 100) {
			
			PlayerPrefs.SetInt("RedComplete", 1);
			GameObject.Find("exitRed").SetActive(false);
			t_hub_red.transform.position += new Vector3(0,0,5000);
			
		}
		
		Invoke ("outHUD", 1.5f);
	}

	public void addYellow () {
		CancelInvoke ();

		if(!yellowOut){
			t_yellow.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			yellowOut = true;
			hudOnScreen = true;
		}
		
		yellowCount ++;
		PlayerPrefs.SetInt("yellowCount",yellowCount);
		t_yellow.text = yellowCount.ToString (); 
		t_black.text = yellowCount.ToString (); 
		t_hub_yellow.text = yellowCount.ToString () + "/100"; 

		if (yellowCount >= 100) {
			
			PlayerPrefs.SetInt("YellowComplete", 1);
			GameObject.Find("exitYellow").SetActive(false);
			t_hub_yellow.transform.position += new Vector3(0,0,5000);
			
		}
		
		Invoke ("outHUD", 1.5f);
	}

	/// <summary>
	/// Plays HUDout only for colours raised since the last call, then clears their flags so the
	/// next pickup raises them again.
	/// </summary>
	void outHUD () {

		if (blueOut) {
			t_blue.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			blueOut = false;
		}
		
		if (greenOut) {
			t_green.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			greenOut = false;
		}
		
		if (redOut) {
			t_red.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			redOut = false;
		}
		
		if (yellowOut) {
			t_yellow.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			yellowOut = false;
		}

		hudOnScreen = false;
	}
}
