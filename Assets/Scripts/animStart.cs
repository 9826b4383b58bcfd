/*
 * Plays the attached Animation's default clip on eventStart.
 */
using System;
using UnityEngine;

[Serializable]
public class animStart : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void eventStart()
	{
		this.GetComponent<Animation>().Play();
	}
}
