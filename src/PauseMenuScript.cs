using UnityEngine;
[System.Serializable]
public class PauseMenuScript : MonoBehaviour{
	public Font f;
	public virtual void  thePauseMenu (){
		// Make a group on the center of the screen
		GUI.BeginGroup (new Rect (Screen.width / 2 - 162, 100, 615, 235));
		// if we press the play button, hide the pause screen and resume the game
		if (GUI.Button (new Rect (100, 100, 130, 30), "Jugar")) {
			GameObject pausePantalla = GameObject.Find("pausePantalla");
			pausePantalla.guiTexture.enabled=false;
			Time.timeScale = 1.0F;    
			PauseMenuScript pauseMenu= (PauseMenuScript)GetComponent("PauseMenuScript");
			pauseMenu.enabled=false;
			HideCursorScript hideCursor= (HideCursorScript)GetComponent("HideCursorScript");
			hideCursor.enabled=true;
		}
		if (GUI.Button (new Rect (100, 150, 130, 30), "Instrucciones")) {
			PlaySound.sonidoNumero=49;
		}
		
		GUI.EndGroup ();
		
    }
	public virtual void  OnGUI (){
		GUI.color=Color.green;
		thePauseMenu();
		
	}
}
