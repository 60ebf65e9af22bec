/*
 * Sets the shared sound cue number to 47 as soon as the object starts.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SonidoMina : MonoBehaviour
{
	public virtual void Start()
	{
		PlaySound.sonidoNumero = 47;
	}
}
