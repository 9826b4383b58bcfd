/*
 * On Click, moves the object named Player to (-36, 45, 0).
 */
using UnityEngine;

public class BackMenu : MonoBehaviour {

	void Click () {
		GameObject.Find ("Player").transform.position = new Vector3(-36,45,0);
	}
}
