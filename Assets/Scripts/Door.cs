/*
 * When requestPosition runs, passes targetPos to getTargetPos on the PlayerController of the
 * object named Player.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	public Vector2 targetPos;

	void requestPosition () {
		GameObject.Find ("Player").GetComponent<PlayerController> ().getTargetPos(targetPos);
	}
}
