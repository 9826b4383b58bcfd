/*
 * Mirrors the attached camera's image left to right while cameraInverted is set, and changeCam
 * toggles that flag. OnPreCull rebuilds the view and projection from their defaults every frame,
 * so the mirror is applied fresh each time and never stacks. The render hooks reverse back-face
 * culling only for the inverted case.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Camera))]
public class InvertCamera : MonoBehaviour
{
	public bool cameraInverted;

	public virtual void Start()
	{
	}

	public virtual void changeCam()
	{
		if (cameraInverted)
		{
			correctMainCamera();
		}
		else
		{
			invertMainCamera();
		}
	}

	public virtual void invertMainCamera()
	{
		cameraInverted = true;
	}

	public virtual void correctMainCamera()
	{
		cameraInverted = false;
	}

	public virtual void OnPreCull()
	{
		if (cameraInverted)
		{
			this.GetComponent<Camera>().ResetWorldToCameraMatrix();
			this.GetComponent<Camera>().ResetProjectionMatrix();
			// Scaling x by -1 flips the winding of every triangle, which is why OnPreRender
			// reverses backfacing and OnPostRender restores it.
			this.GetComponent<Camera>().projectionMatrix = this.GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
		}
		else
		{
			this.GetComponent<Camera>().ResetWorldToCameraMatrix();
			this.GetComponent<Camera>().ResetProjectionMatrix();
			this.GetComponent<Camera>().projectionMatrix = this.GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale(new Vector3(1, 1, 1));
		}
	}

	public virtual void OnPreRender()
	{
		if (cameraInverted)
		{
			GL.SetRevertBackfacing(true);
		}
	}

	public virtual void OnPostRender()
	{
		if (cameraInverted)
		{
			GL.SetRevertBackfacing(false);
		}
	}
}
