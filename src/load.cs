/*
 * Loads the "ContextoWiki" level as soon as this object starts.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class load : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("ContextoWiki");
	}
}
