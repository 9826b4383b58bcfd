/*
 * Passes an eventActive message on to targetObject as eventStart.
 */
using System;
using UnityEngine;

[Serializable]
public class StageEvent : MonoBehaviour
{
	public GameObject targetObject;

	public virtual void Start()
	{
	}

	public virtual void eventActive()
	{
		targetObject.SendMessage("eventStart", SendMessageOptions.DontRequireReceiver);
	}
}
