/*
 * Counts down from 120 seconds against the time since the level loaded, and draws a clock whose
 * foreground bar shrinks with the remaining fraction. When time runs out, a scene is loaded based
 * on lives, fuel and end-of-game flags. startTime is static, so a pickup can extend the countdown
 * by raising it.
 */
using UnityEngine;
using System.Collections;

public class TimerControl : MonoBehaviour 
{
	public float percent;
	public Texture2D clockBG;
	public Texture2D clockFG;
	public Texture2D sinTiempo_1;
	public Texture2D sinTiempo_2;
	public float clockFGMaxWidth;
	public bool isPaused = false;
	public static float startTime;
	public static float timeRemaining;
	public static float tiempoAdicional;
	public static float referEmisionNave;
	public static bool seGeneroNaveDorada = false;
	public static int contadorAviso;
	public static bool tomoReloj = false;
	public int positionObj = 0;
	public GUIStyle style;
	
	public void Update () { if(!isPaused) DoCountdown(); }
	
	public void Start () {
		style.normal.textColor = Color.green;
		startTime = 120.0f;
		referEmisionNave = startTime /2;
		clockFGMaxWidth = clockFG.width; 
	}
		
	public void DoCountdown () {
		// Recomputed every frame, so raising startTime from 120 to 185 at 100 seconds elapsed
		// leaves 85 seconds instead of 20.
		timeRemaining = startTime - Time.timeSinceLevelLoad;
		percent = ((timeRemaining/startTime)*100);

		// isPaused stops Update from calling DoCountdown again, so TimeIsUp starts only once.
		if (timeRemaining < 0) {
			timeRemaining = 0;
			isPaused = true;
			StartCoroutine(TimeIsUp());
		}
		ShowTime();
	}
	
	public void PauseClock() { isPaused = true; }
	public void UnpauseClock() { isPaused = false; }
	
	public void ShowTime() {
		int minutes;
		int tseconds;
		string times = "";
		minutes = (int)(timeRemaining/60);
 		tseconds = (int)(timeRemaining%60); //dice cuantos segundos son.
 		times = "" + minutes + ":";
 		times += tseconds.ToString("D2"); 
	} 

	public IEnumerator TimeIsUp() {
	
		if(HealthControl.LIVES == 0 && FuelControl.FUEL == 0)
		{
			yield return new WaitForSeconds(3.5f);
			Application.LoadLevel("sinCombustible");
		}
		else 
		if(BinBoxBehaviour.inhibeTerminaJuego == true || MueveNave.terminaJuego2 == true)
		{
		
			Debug.Log("gameOk");
			Application.LoadLevel("gameOk");
		}
		else
		{
			Debug.Log("gameOver");
			Application.LoadLevel("gameOver");
		}
		
	}
	
	public void OnGUI () {
	
		var val = percent/100;
		
		var posWidth = val*clockFGMaxWidth;
		
		var bottomMargin = 20;
		
		if(timeRemaining > 25)
		{
			GUI.BeginGroup (new Rect (Screen.width - clockBG.width - bottomMargin - 20, bottomMargin, clockBG.width, clockBG.height));
			
			GUI.DrawTexture (new Rect (0,0, clockBG.width, clockBG.height), clockBG);
		}
		else
		{
			contadorAviso += 1;
		
			GUI.BeginGroup (new Rect (Screen.width - sinTiempo_1.width - bottomMargin - 20, bottomMargin, sinTiempo_1.width, sinTiempo_1.height));
			
			Texture2D avisoFondo;
			
			// contadorAviso grows once per OnGUI call, so the warning shows sinTiempo_1 through
			// 200, then sinTiempo_2 through 300, then repeats.
			if(contadorAviso <= 200)
			{
				avisoFondo = sinTiempo_1;
			}
			else
			{
				avisoFondo = sinTiempo_2;
				if(contadorAviso > 300) contadorAviso = 0;
			}
			
			GUI.DrawTexture (new Rect (0,0, sinTiempo_2.width, sinTiempo_2.height), avisoFondo);
		}
		
		// This group is only posWidth wide and clips the full foreground texture; at percent 50
		// only its left half shows.
		GUI.BeginGroup (new Rect (0,0,posWidth,clockFG.height));
		GUI.DrawTexture (new Rect (0,0, clockFG.width, clockFG.height), clockFG);
		GUI.EndGroup();
		
		GUI.EndGroup();
	}
}
