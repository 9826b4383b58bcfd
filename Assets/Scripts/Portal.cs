/*
 * Moves the object named Player to targetPos on teleportTo, then ignores further requests for one
 * second until resumeWork.
 */
using System;
using UnityEngine;

[Serializable]
public class Portal : MonoBehaviour
{
	public Vector2 targetPos;

	public bool working;

	public virtual void Start()
	{
		working = true;
	}

	public virtual void teleportTo()
	{
		if (working)
		{
			working = false;
			GameObject.Find("Player").transform.position = targetPos;
			Invoke("resumeWork", 1.0F);
		}
	}

	public virtual void resumeWork()
	{
		working = true;
	}
}
