/*
 * Start screen that draws three yellow buttons at fixed pixel positions, loading the countdown,
 * controls and instructions levels.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class IniciarJuego : MonoBehaviour
{
	public Font f;

	public virtual void Start()
	{
		// Time scale carries over between levels, so this undoes a pause left at 0.
		Time.timeScale = 1;
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.yellow;

		if (GUI.Button(new Rect(25, 390, 120, 30), "Jugar"))
			Application.LoadLevel("Conteo");

		if (GUI.Button(new Rect(250, 390, 140, 30), "Controles"))
			Application.LoadLevel("controles");

		if (GUI.Button(new Rect(410, 390, 170, 30), "Instrucciones"))
			Application.LoadLevel("instrucciones");
	}
}
