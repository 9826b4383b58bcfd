using UnityEngine;

public class MovingBackground : MonoBehaviour {

	Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {

		// Scrolls left at 2 units per second.
		myTransform.position -= new Vector3(2* Time.deltaTime,0,0);

		// Wraps around at x -60 back to 26, at local z 15.
		if (myTransform.localPosition.x <= -60) {
			myTransform.localPosition = new Vector3(26,0,15);		
		}



	}
}
