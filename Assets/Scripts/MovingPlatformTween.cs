/*
 * At start, iTween moves the object linearly between its local y and targetPos at the given speed,
 * ping-ponging forever.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MovingPlatformTween : MonoBehaviour
{
	public float speed;

	public int targetPos;

	public virtual void Start()
	{
		iTween.MoveTo(this.gameObject, new Hashtable() { { "y", targetPos }, { "speed", speed }, { "islocal", true }, { "looptype", "pingPong" }, { "easetype", "linear" } });
	}
}
