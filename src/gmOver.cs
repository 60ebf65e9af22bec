/*
 * Loads the "Final" level once more than five seconds have passed since this level loaded.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class gmOver : MonoBehaviour
{
	public float gameTime;
	public int finalTime;

	public gmOver()
	{
		finalTime = 5;
	}

	public virtual void Update()
	{
		gameTime = Time.timeSinceLevelLoad;
		if (gameTime > finalTime)
			Application.LoadLevel("Final");
	}
}
