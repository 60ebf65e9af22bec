/*
 * Draws a green Regresar button that loads scene 0 when clicked.
 */
using UnityEngine;

public class Salir : MonoBehaviour {

	public void OnGUI () {	
		GUI.color = Color.green;
		if (GUI.Button (new Rect (470,400,100,30),"Regresar")) {
			Application.LoadLevel(0);
		}
	}
	
}
