/*
 * Calls Play on this object's audio source on every frame update.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Play : MonoBehaviour
{
	public AudioClip otherClip;

	public virtual void Update()
	{
		audio.Play();
	}
}
