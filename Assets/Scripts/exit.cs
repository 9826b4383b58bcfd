/*
 * Exit point answering the player's messages. requestPosition and doorPosition each swap the
 * active world when enterPoint is set, hiding three objects and showing turnOn. They then send
 * targetPos to the player's getTargetPos, which starts the faded move. requestPositionNow moves
 * the player at once, and in scene 2 also sends applyRandomEffect to the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public class exit : MonoBehaviour
{
	public Vector2 targetPos;

	public bool enterPoint;

	public GameObject turnOff_1;

	public GameObject turnOff_2;

	public GameObject turnOff_3;

	public GameObject turnOn;

	public virtual void requestPosition()
	{
		if (enterPoint)
		{
			activateWorld();
		}
		GameObject.Find("Player").SendMessage("getTargetPos", targetPos);
	}

	public virtual void doorPosition()
	{
		if (enterPoint)
		{
			activateWorld();
		}
		GameObject.Find("Player").SendMessage("getTargetPos", targetPos);
	}

	public virtual void requestPositionNow()
	{
		if (Application.loadedLevel == 2)
		{
			Camera.main.SendMessage("applyRandomEffect");
		}
		GameObject.Find("Player").transform.position = targetPos;
	}

	public virtual void activateWorld()
	{
		if (turnOff_1.active)
		{
			turnOff_1.SetActive(false);
		}
		if (turnOff_2.active)
		{
			turnOff_2.SetActive(false);
		}
		if (turnOff_3.active)
		{
			turnOff_3.SetActive(false);
		}
		turnOn.SetActive(true);
	}
}
