/*
 * Trigger on a child of the player. Staying against layer 8 sends forceUp to the parent, and
 * touching a piece raises the parent's cont and destroys it. Once forceUp fires, the arm's
 * forceDown is blocked until resetForces.
 */
using System;
using UnityEngine;

[Serializable]
public class legController : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.layer == 8)
		{
			this.gameObject.transform.parent.SendMessage("forceUp", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "piece")
		{
			this.transform.parent.GetComponent<PlayerController>().cont++;
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}
}
