/*
 * Slides this object to local y of -3 over half a second through iTween whenever backUp is called.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BackgroundUnder : MonoBehaviour
{
	public Transform player;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void backUp()
	{
		print("here");
		iTween.MoveTo(this.gameObject, new Hashtable() { { "y", -3 }, { "time", 0.5f }, { "islocal", true } });
	}
}
