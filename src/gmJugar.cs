/*
 * Loads the countdown level once more than 14 seconds have passed since this level loaded.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class gmJugar : MonoBehaviour
{
	public float gameTime;
	public int finalTime;

	public gmJugar()
	{
		finalTime = 14;
	}

	public virtual void Update()
	{
		gameTime = Time.timeSinceLevelLoad;
		if (gameTime > finalTime)
			Application.LoadLevel("Conteo");
	}
}
