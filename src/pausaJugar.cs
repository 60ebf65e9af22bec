/*
 * Resume button for the pause overlay: releasing it restores normal game time and hides the
 * background and both pause buttons, each looked up by object name.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class pausaJugar : MonoBehaviour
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
		Time.timeScale = 1F;
		// Each named object must exist and be active, since GameObject.Find returns null otherwise
		// and the next line would throw.
		GameObject go = GameObject.Find("imagenFondo");
		go.guiTexture.enabled = false;

		go = GameObject.Find("btnPausaInstrucc");
		go.guiTexture.enabled = false;

		go = GameObject.Find("btnPausaJugar");
		go.guiTexture.enabled = false;
	}

	public virtual void OnMouseDown()
	{
		guiTexture.texture = downTexture;
	}
}
