/*
 * Draws three green buttons along the bottom of the screen that replay from the countdown, return
 * to the start menu, or open a web page.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Menu : MonoBehaviour
{
	public Font f;

	public virtual void thePauseMenu()
	{
		// Positions are offsets from the screen center, 60 pixels above the bottom; on an
		// 800-pixel-wide screen the buttons start at x 130, 350 and 560.
		if (GUI.Button(new Rect(Screen.width / 2 - 270, Screen.height - 60, 130, 30), "Jugar de Nuevo"))
			Application.LoadLevel("Conteo");

		if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 60, 100, 30), "Menu"))
			Application.LoadLevel("Inicio");

		if (GUI.Button(new Rect(Screen.width / 2 + 160, Screen.height - 60, 100, 30), "Salir"))
			Application.OpenURL("http://juegos.example/canales/espacio/");
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.green;
		thePauseMenu();
	}
}
