/*
 * Loads the "Contexto" level once more than five seconds have passed since this level loaded; at
 * exactly 5.0 it still waits.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Contexto : MonoBehaviour
{
	public float gameTime;
	public int finalTime;

	public Contexto()
	{
		finalTime = 5;
	}

	public virtual void Update()
	{
		gameTime = Time.timeSinceLevelLoad;
		if (gameTime > finalTime)
			Application.LoadLevel("Contexto");
	}
}
