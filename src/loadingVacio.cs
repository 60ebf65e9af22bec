/*
 * A component whose Start hook runs when enabled but does nothing.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class loadingVacio : MonoBehaviour
{
	public virtual void Start()
	{
	}
}
