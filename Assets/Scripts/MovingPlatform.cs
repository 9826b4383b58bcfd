/*
 * Moves the object back and forth in local space between its starting height and y = 0 at the
 * given speed, using an iTween ping-pong loop.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	public int posY1, posY2;
	int targetPos;

	public int speed;

	Transform myTransform;
	Vector3 speedV;

	bool moving;

	// Use this for initialization
	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash("y", 0, "speed" , speed, "islocal", true, "looptype", iTween.LoopType.pingPong)); 				
	}

	void eventStart () {
		moving = true;
	}
}
