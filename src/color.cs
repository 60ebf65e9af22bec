/*
 * Sets the global GUI tint to green during each GUI pass.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class color : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUI.color = Color.green;
	}
}
