/*
 * Draws one green "Regresar" button, 160 pixels right of screen center and 60 above the bottom,
 * that loads the "Final" level.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class MenuPuntaje : MonoBehaviour
{
	public Font f;

	public virtual void thePauseMenu()
	{
		if (GUI.Button(new Rect(Screen.width / 2 + 160, Screen.height - 60, 100, 30), "Regresar"))
			Application.LoadLevel("Final");
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.green;
		thePauseMenu();
	}
}
