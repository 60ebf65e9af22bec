/*
 * Generic menu button where hovering shows clickTexture, pressing shows downTexture and leaving
 * restores normalTexture, and releasing the mouse loads the scene named in the scene field.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Buttons : MonoBehaviour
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
