/*
 * Update has an empty body, so this component does nothing each frame.
 */
using UnityEngine;

public class TunnelRotate : MonoBehaviour {

	public void Update () {
	}

}
