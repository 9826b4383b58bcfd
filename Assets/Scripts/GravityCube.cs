/*
 * Sets the rigidbody's velocity from device tilt each frame. Once gravityShift or gravityShiftLeft
 * is called, each schedules the other 3 s later.
 */
using UnityEngine;

public class GravityCube : MonoBehaviour {

	Vector3 gravity = new Vector3(0,-1,0);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// For example, tilt x 0.5 at 0.02 s per frame gives an x velocity of 0.5 × 0.02 × 70 =
		// 0.7.
		GetComponent<Rigidbody> ().velocity = new Vector3 (Input.acceleration.x*Time.deltaTime * 70, Input.acceleration.y*Time.deltaTime * 70, 0);
	}

	void gravityShift(){
		gravity = -gravity;
		GetComponent<Rigidbody> ().velocity = gravity;
		Invoke ("gravityShiftLeft", 3f);
	}

	void gravityShiftLeft(){
		GetComponent<Rigidbody> ().velocity = new Vector3 (-1,0,0);
		Invoke ("gravityShift", 3f);
	}
}
