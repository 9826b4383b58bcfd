/*
 * On Click, fades the menu to black and loads Level after 1 s. Before that, on the first play or
 * on a new calendar day, it wipes saved progress and records the current time that the Clock
 * countdown reads.
 */
using UnityEngine;
using System;

public class PlayGame : MonoBehaviour {

	bool firstPlay;
	
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("FirstPlay") == 0) {
			firstPlay = true;		
		} else {
			firstPlay = false;		
		}
	}
	
	void Click () {

		GameObject.Find ("QuadBlack").SendMessage ("startFade");

		if (firstPlay) {
			saveTime();		
		} else {

			// Only the date is compared, so a session started yesterday at 23:59 resets today.
			if (PlayerPrefs.GetInt ("day") == System.DateTime.Now.Day &&
			    			PlayerPrefs.GetInt ("month") == System.DateTime.Now.Month &&
			    			PlayerPrefs.GetInt ("year") == System.DateTime.Now.Year){
			} else {	
			
				// DeleteAll also clears FirstPlay; saveTime sets it back to 1.
				PlayerPrefs.DeleteAll ();
				saveTime();

			}			
		}

		// DontRequireReceiver avoids an error if Player has no wait method.
		GameObject.Find ("Player").SendMessage ("wait", SendMessageOptions.DontRequireReceiver);

		Invoke ("load", 1f);
	}

	void load () {
		Application.LoadLevel ("Level");		
	}

	void saveTime () {
		PlayerPrefs.SetInt ("hour", System.DateTime.Now.Hour);
		PlayerPrefs.SetInt ("minute", System.DateTime.Now.Minute);
		PlayerPrefs.SetInt ("second", System.DateTime.Now.Second);
		PlayerPrefs.SetInt ("day", System.DateTime.Now.Day);
		PlayerPrefs.SetInt ("month", System.DateTime.Now.Month);
		PlayerPrefs.SetInt ("year", System.DateTime.Now.Year);

		PlayerPrefs.SetInt ("FirstPlay", 1);
	}
}
