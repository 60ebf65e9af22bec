/*
 * Sets the shared sound cue number to 45 as soon as the object starts.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SonidoCubo : MonoBehaviour
{
	public virtual void Start()
	{
		PlaySound.sonidoNumero = 45;
	}
}
