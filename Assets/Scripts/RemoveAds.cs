/*
 * On Click, moves the object named Player to (-30, -17, 0).
 */
using UnityEngine;

public class RemoveAds : MonoBehaviour {

	void Click () {
		GameObject.Find ("Player").transform.position = new Vector3(-30,-17,0);
	}
}
