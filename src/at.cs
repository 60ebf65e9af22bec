/*
 * On a click made in the same frame the Jump button goes down, toggles the object's main texture
 * between playing and paused through late-bound property and method calls.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class at : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		if (Input.GetButtonDown("Jump"))
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(renderer.material.mainTexture, "isPlaying")))
				UnityRuntimeServices.Invoke(renderer.material.mainTexture, "Pause", new object[0], typeof(MonoBehaviour));
			else
				UnityRuntimeServices.Invoke(renderer.material.mainTexture, "Play", new object[0], typeof(MonoBehaviour));
	}
}
