/*
 * Pause-screen button with hover and press textures; instead of loading a scene, releasing it
 * freezes game time by setting timeScale to 0 and raises sound cue 49.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class pausaInstrucciones : MonoBehaviour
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
		Time.timeScale = 0;
		PlaySound.sonidoNumero = 49;
	}

	public virtual void OnMouseDown()
	{
		guiTexture.texture = downTexture;
	}
}
