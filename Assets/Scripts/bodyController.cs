/*
 * Tracks whether the feet overlap anything on layer 8; PlayerController reads this as grounded.
 * Leaving that layer also sends resetForces to the parent.
 */
using System;
using UnityEngine;

[Serializable]
public class bodyController : MonoBehaviour
{
	public bool grounded;

	public virtual void Awake()
	{
		grounded = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.layer == 8)
		{
			grounded = true;
		}
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.layer == 8)
		{
			grounded = false;
			this.gameObject.transform.parent.SendMessage("resetForces", SendMessageOptions.DontRequireReceiver);
		}
	}
}
