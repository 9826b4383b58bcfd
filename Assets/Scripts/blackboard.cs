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
		// Parks the whiteboard far off-screen on x before fading the black overlay out.
		int x1 = -5000;
		Vector3 otherPos = GameObject.Find("whiteboard").transform.position;
		otherPos.x = x1;
		GameObject.Find("whiteboard").transform.position = otherPos;
		// Fade ignores timeScale because the game is paused; MoveAway runs when it completes.
		iTween.FadeTo(this.gameObject, new Hashtable() { { "a", 0 }, { "time", 1 }, { "OnComplete", "MoveAway" }, { "ignoretimescale", true } });
	}

	public virtual void MoveAway()
	{
		// Resumes play, then pushes the overlay to z -5000 out of view and restores the HUD.
		GameObject.Find("Player").gameObject.SendMessage("WakeUp");
		int x12 = -5000;
		Vector3 otherPos2 = this.gameObject.transform.position;
		otherPos2.z = x12;
		this.gameObject.transform.position = otherPos2;
		hud.SetActive(true);
	}

	public virtual void showNew()
	{
		// Runs while the screen is fully black: relocate the player, then show the next story
		// line.
		GameObject.Find("Player").gameObject.SendMessage("moveToNewPos");
		GameObject.Find("whiteboard").SendMessage("setNext");
	}

	public virtual void goBlack()
	{
		// Brings the overlay in front at z -3 before fading to opaque.
		int x13 = -3;
		Vector3 otherPos3 = this.gameObject.transform.position;
		otherPos3.z = x13;
		this.gameObject.transform.position = otherPos3;
		iTween.FadeTo(this.gameObject, new Hashtable() { { "a", 1 }, { "time", 1 }, { "OnComplete", "showNew" }, { "ignoretimescale", true } });
	}
}
