/*
 * While escape is held, game time is frozen and the pause background and two buttons, found by
 * name, are shown. The HideCursorScript component on this object is disabled.
 */
using UnityEngine;

public class UpdateScript : MonoBehaviour 
{

	// Update is called once per frame
	public void Update () 
	{
		if (Input.GetKey ("escape")) 
		{
			Time.timeScale = 0;
			GameObject objeto = GameObject.Find("imagenFondo");
			objeto.guiTexture.enabled = true;
			
			objeto = GameObject.Find("btnPausaJugar");
			objeto.guiTexture.enabled = true;
			
			objeto = GameObject.Find("btnPausaInstrucc");
			objeto.guiTexture.enabled = true;
		 	
 			var control = (Behaviour) GetComponent("HideCursorScript");
			control.enabled = false;
		}
	}

}
