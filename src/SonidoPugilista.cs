/*
 * Waits 2.5 seconds of scaled game time after starting, then sets the shared sound cue number to
 * 46.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SonidoPugilista : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(2.5f);
		PlaySound.sonidoNumero = 46;
	}
}
