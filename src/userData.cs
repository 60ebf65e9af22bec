/*
 * A component whose per-frame Update hook runs but does nothing.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class userData : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
