/*
 * Trigger on a child of the player. Staying against layer 10 sends forceDown to the parent, and
 * touching a piece raises the parent's cont and destroys the piece.
 */
using System;
using UnityEngine;

[Serializable]
public class armController : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.layer == 10)
		{
			this.gameObject.transform.parent.SendMessage("forceDown", SendMessageOptions.DontRequireReceiver);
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
