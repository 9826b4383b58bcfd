/*
 * Drives an auto-running 2D player. Physics steps hold a fixed horizontal speed, jumps asked for
 * in Update are applied in the next FixedUpdate, and the arm and leg triggers push it down or up.
 * The game starts frozen at time scale 0 until WakeUp runs. Touching an exit either loads scene 0
 * once 23 pieces are collected, or makes the exit call getTargetPos, after which the blackboard
 * fades in and calls moveToNewPos through showNew.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerController : MonoBehaviour
{
	float speed;

	bool jumping;

	bool grounded;

	Vector2 constantVelocity;

	Vector2 airVelocity;

	/// <summary>
	/// Pieces collected, raised by the arm and leg triggers; 23 or more lets an exit load scene 0.
	/// </summary>
	public int cont;

	float jumpSpeed;

	public bodyController feet;

	/// <summary>
	/// forcingDown and forcingUp keep the two pushes from both firing in one ground contact, and
	/// resetForces clears them.
	/// </summary>
	public bool forcingDown;

	public bool forcingUp;

	public bool ativo;

	public Vector2 newPos;

	public virtual void Start()
	{
		// Scaled time stays frozen until WakeUp; the blackboard's fades ignore time scale, so they
		// still run.
		Time.timeScale = 0;
		ativo = false;
		speed = 80;
		constantVelocity = new Vector2(340, 0);
		airVelocity = new Vector2(300, 0);
		jumpSpeed = 450;
		// feet must already be assigned in the Inspector; this only fetches the bodyController on
		// that object.
		feet = feet.GetComponent<bodyController>();
	}

	public virtual void WakeUp()
	{
		Time.timeScale = 1;
		ativo = true;
	}

	public virtual void moveToNewPos()
	{
		this.transform.position = newPos;
		// Re-centres the blackboard on the camera, 15 units further along z.
		GameObject.Find("blackboard").transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 15);
	}

	public virtual void wait()
	{
		ativo = false;
	}

	public virtual void resetForces()
	{
		forcingUp = false;
		forcingDown = false;
	}

	public virtual void forceDown()
	{
		forcingDown = true;
		if (!forcingUp)
		{
			// Skipped once an upward push has begun. The down impulse is 1.2 times the up one: 96
			// against 80, times the step.
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -speed * 1.2f * Time.deltaTime), ForceMode2D.Impulse);
		}
	}

	public virtual void forceUp()
	{
		forcingUp = true;
		if (!forcingDown)
		{
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, speed * Time.deltaTime), ForceMode2D.Impulse);
		}
	}

	public virtual void FixedUpdate()
	{
		if (ativo)
		{
			if (feet.grounded)
			{
				Vector2 vel = this.GetComponent<Rigidbody2D>().velocity;
				// Horizontal speed is overwritten every step, not accumulated; at a 0.02 s step,
				// 340 * 0.02 gives 6.8.
				vel.x = constantVelocity.x * Time.deltaTime;
				this.GetComponent<Rigidbody2D>().velocity = vel;
			}
			else
			{
				Vector2 velA = this.GetComponent<Rigidbody2D>().velocity;
				velA.x = airVelocity.x * Time.deltaTime;
				this.GetComponent<Rigidbody2D>().velocity = velA;
				// While rising at 2 or more, no extra pull is added, so the jump's upward phase
				// keeps going. Otherwise 80 / 4 = 20 times the step pushes down.
				if (!(this.GetComponent<Rigidbody2D>().velocity.y >= 2))
				{
					this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -speed / 4 * Time.deltaTime), ForceMode2D.Impulse);
				}
			}
			if (jumping)
			{
				// The jump is only queued in Update and applied here, since a physics step may not
				// run every frame. Clearing the flag makes one press give one impulse.
				this.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpSpeed * Time.deltaTime), ForceMode2D.Impulse);
				jumping = false;
			}
		}
	}

	public virtual void Update()
	{
		if (ativo)
		{
			if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetMouseButtonDown(0))
			{
				if (feet.grounded)
				{
					jumping = true;
				}
			}
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Every touched object gets all three messages, and only those with a matching method
		// respond.
		other.gameObject.SendMessage("hit", SendMessageOptions.DontRequireReceiver);
		other.gameObject.SendMessage("eventActive", SendMessageOptions.DontRequireReceiver);
		other.gameObject.SendMessage("teleportTo", SendMessageOptions.DontRequireReceiver);
		if (other.gameObject.tag == "exit")
		{
			if (cont >= 23)
			{
				Application.LoadLevel(0);
			}
			else
			{
				// The exit answers by calling getTargetPos with its target.
				other.gameObject.SendMessage("requestPosition");
			}
			return;
		}
		if (other.gameObject.tag == "exit2")
		{
			other.gameObject.SendMessage("requestPositionNow");
		}
	}

	public virtual void getTargetPos(Vector2 pos)
	{
		ativo = false;
		// Time stops while the screen darkens, so the fade must ignore time scale or it would
		// never finish.
		Time.timeScale = 0;
		GameObject.Find("blackboard").transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 15);
		iTween.FadeTo(GameObject.Find("blackboard"), new Hashtable() { { "a", 1 }, { "time", 1 }, { "OnComplete", "showNew" }, { "ignoretimescale", true } });
		// Read back in moveToNewPos, which the blackboard calls through showNew when the
		// one-second fade ends.
		newPos = pos;
	}

	/// <summary>
	/// The ending: the player stops where it is and neither runs nor falls any more.
	/// </summary>
	public virtual void stopFall()
	{
		ativo = false;
		this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		this.GetComponent<Rigidbody2D>().isKinematic = true;
	}
}
