/*
 * On every frame update, plays this object's audio source again once it has stopped.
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
		if (!audio.isPlaying) audio.Play();
	}
}
