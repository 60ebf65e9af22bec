/*
 * Score-menu button that changes its texture on hover, press and exit, and loads the scene named
 * in its scene field when the mouse is released.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Puntaje : MonoBehaviour
{
	public string scene;
	public Texture2D normalTexture;
	public Texture2D clickTexture;
	public Texture2D downTexture;

	public virtual void OnMouseEnter()
	{
		guiTexture.texture = clickTexture;
	}

	public virtual void OnMouseExit()
	{
		guiTexture.texture = normalTexture;
	}

	public virtual void OnMouseUp()
	{
		Application.LoadLevel(scene);
	}

	public virtual void OnMouseDown()
	{
		guiTexture.texture = downTexture;
	}
}
