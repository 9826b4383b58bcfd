/*
 * Switches this renderer's main texture between tex1 and tex2. changeTex compares the current
 * texture with tex1, so any other texture goes to tex2. setPrimary and setSecondary set a texture
 * directly and also show or hide movingB.
 */
using System;
using UnityEngine;

[Serializable]
public class changeTexture : MonoBehaviour
{
	public Texture2D tex1;

	public Texture2D tex2;

	public GameObject movingB;

	public virtual void Start()
	{
		this.GetComponent<Renderer>().material.mainTexture = tex1;
	}

	public virtual void changeTex()
	{
		if (this.GetComponent<Renderer>().material.mainTexture == tex1)
		{
			this.GetComponent<Renderer>().material.mainTexture = tex2;
		}
		else
		{
			this.GetComponent<Renderer>().material.mainTexture = tex1;
		}
	}

	public virtual void setPrimary()
	{
		this.GetComponent<Renderer>().material.mainTexture = tex1;
		movingB.SetActive(true);
	}

	public virtual void setSecondary()
	{
		this.GetComponent<Renderer>().material.mainTexture = tex2;
		movingB.SetActive(false);
	}
}
