using UnityEngine;
using System;

/// <summary>
/// Shows the time left in an eight-hour window that starts at the saved play time, and wipes
/// progress when it ends.
/// </summary>
public class Clock : MonoBehaviour {

	private int minute;
	private string m;
	private DateTime lastDate;
	private DateTime newDate;

	// Use this for initialization
	void Start () {
		// The first update waits one second, and after that it repeats every 60 seconds.
		Invoke ("updateClock", 1);
	}

	void updateClock () {

		// All six keys come from PlayGame.saveTime. If they are missing, GetInt returns 0, and a
		// DateTime with month 0 throws.
		lastDate = new DateTime (PlayerPrefs.GetInt ("year"), 
		                         PlayerPrefs.GetInt ("month"), 
		                         PlayerPrefs.GetInt ("day"), 
		                         PlayerPrefs.GetInt ("hour"), 
		                         PlayerPrefs.GetInt ("minute"), 
		                         PlayerPrefs.GetInt ("second"));

		newDate = new DateTime (System.DateTime.Now.Year, 
		                        System.DateTime.Now.Month, 
		                        System.DateTime.Now.Day,
		                        System.DateTime.Now.Hour, 
		                        System.DateTime.Now.Minute, 
		                        System.DateTime.Now.Second);

		TimeSpan difference = newDate - lastDate;

		// The display uses the Hours and Minutes parts. For example, 1h 15m elapsed shows "6*44".
		string h = (7 - difference.Hours).ToString();
		minute = 59 - difference.Minutes;
		
		if (minute < 10) {
			m = "0" + minute.ToString();		
		} else {
			m = minute.ToString();
		}
		
		// From 7h 59m elapsed on, days included, save data is wiped and the menu loads.
		if (difference.TotalMinutes >= 7 * 60 + 59) {
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("LoadMenu");
		}

		gameObject.GetComponent<TextMesh> ().text = h + "*" + m;

		Invoke ("updateClock", 60);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
