/*
 * Menu button that swaps its texture on hover and press, and on release sets MainControl.NIVEL to
 * 0 before loading the scene named in its scene field.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Avanzado : MonoBehaviour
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
		MainControl.NIVEL = 0;
		Application.LoadLevel(scene);
	}

	public virtual void OnMouseDown()
	{
		guiTexture.texture = downTexture;
	}
}
