/*
 * Polls input every frame. A click whose ray from hudCam hits an object tagged whiteboard, or
 * Space or keypad Enter, sends Click to the whiteboard. Escape swaps the pause and resume buttons
 * and sends PauseGame to the object named Pause.
 */
using System;
using UnityEngine;

[Serializable]
public class button : MonoBehaviour
{
	public bool extraCams;

	public Camera hudCam;

	public GameObject buttonPause;

	public GameObject buttonResume;

	public virtual void Start()
	{
		extraCams = false;
	}

	public virtual void Update()
	{
		checkClick();
	}

	public virtual void checkClick()
	{
		RaycastHit hit = default(RaycastHit);
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = hudCam.ScreenPointToRay(Input.mousePosition);
			// Physics.Raycast uses 3D physics, so the whiteboard needs a 3D collider to be hit.
			if (Physics.Raycast(ray, out hit) && hit.transform.tag == "whiteboard")
			{
				hit.transform.gameObject.SendMessage("Click");
			}
		}
		// GetKeyDown fires once per press, so holding the key sends Click only once.
		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			GameObject.Find("whiteboard").SendMessage("Click");
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// A time scale of exactly 1 counts as running and any other value as paused; PauseGame
			// is sent in both cases.
			if (Time.timeScale == 1)
			{
				buttonPause.SetActive(false);
				buttonResume.SetActive(true);
				GameObject.Find("Pause").SendMessage("PauseGame");
			}
			else
			{
				buttonPause.SetActive(true);
				buttonResume.SetActive(false);
				GameObject.Find("Pause").SendMessage("PauseGame");
			}
		}
	}
}
