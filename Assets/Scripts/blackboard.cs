/*
 * Fade panel animated by iTween with time scale ignored. goBlack, or getTargetPos on the player,
 * fades it in and then calls showNew, which moves the player and sends setNext to the whiteboard.
 * FadeBlack pushes the whiteboard out to x -5000 and fades the panel out, after which MoveAway
 * wakes the player, parks the panel at z -5000 and shows hud.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class blackboard : MonoBehaviour
{
	public GameObject hud;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void FadeBlack()
	{
		Vector3 whiteboardPos = GameObject.Find("whiteboard").transform.position;
		whiteboardPos.x = -5000;
		GameObject.Find("whiteboard").transform.position = whiteboardPos;
		iTween.FadeTo(this.gameObject, new Hashtable() { { "a", 0 }, { "time", 1 }, { "OnComplete", "MoveAway" }, { "ignoretimescale", true } });
	}

	public virtual void MoveAway()
	{
		GameObject.Find("Player").SendMessage("WakeUp");
		Vector3 pos = this.gameObject.transform.position;
		pos.z = -5000;
		this.gameObject.transform.position = pos;
		hud.SetActive(true);
	}

	public virtual void showNew()
	{
		GameObject.Find("Player").SendMessage("moveToNewPos");
		GameObject.Find("whiteboard").SendMessage("setNext");
	}

	public virtual void goBlack()
	{
		Vector3 pos = this.gameObject.transform.position;
		// z -3 brings the panel back in front before it fades in.
		pos.z = -3;
		this.gameObject.transform.position = pos;
		iTween.FadeTo(this.gameObject, new Hashtable() { { "a", 1 }, { "time", 1 }, { "OnComplete", "showNew" }, { "ignoretimescale", true } });
	}
}
