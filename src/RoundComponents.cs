/*
 * Runs the round's scoring and HUD. Collision handlers on asteroids and the gold ship change
 * shared static counters for score, fuel, lives and combos, and the HUD components redraw their
 * textures from those counters in every Update. The boss component spawns enemies on a frame count
 * and plays its ending as a coroutine. Sounds are requested by writing a number into the static
 * PlaySound.sonidoNumero. The counters are static, so they outlast any object and level; the Start
 * methods here reset fuel, lives and combo counts, and FinalScore copies the totals when it draws
 * its window.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AsteroidControl : MonoBehaviour
{
	public Transform bullitPrefab;

	public static int colisiones;

	public static int valorAsteroide = 1;

	public static int combosRealizadosAsteroide;

	/// <summary>
	/// Parallel to comboAsteroidePuntos: a run of 5, 7, 10, 15 or 20 asteroids in a row earns 20,
	/// 40, 80, 160 or 500 extra points.
	/// </summary>
	public UnityScript.Lang.Array comboAsteroideVal = new UnityScript.Lang.Array(new object[] { 5, 7, 10, 15, 20 });

	public UnityScript.Lang.Array comboAsteroidePuntos = new UnityScript.Lang.Array(new object[] { 20, 40, 80, 160, 500 });

	public static int cuentaAsteroides;

	/// <summary>
	/// Hit counter shared by all asteroids because it is static, and reset only when one is
	/// destroyed. With valorAsteroide at 1, every hit destroys.
	/// </summary>
	public static float contadorColision;

	public virtual void OnCollisionEnter(Collision collision)
	{
		string tag = collision.gameObject.tag;
		if (tag == "fireBall")
		{
			contadorColision++;
			if (contadorColision == valorAsteroide)
			{
				contadorColision = 0f;
				PlaneBehaviour.score = checked(PlaneBehaviour.score + 10);
				PlaneBehaviour.ComboAsteroide = checked(PlaneBehaviour.ComboAsteroide + 1);
				AsteroidControl.cuentaAsteroides = checked(AsteroidControl.cuentaAsteroides + 1);
				int i = 0;
				// The run length is checked against each threshold. The elements are boxed ints,
				// so Equals matches only an int of the same value. Example: the fifth asteroid in
				// a run scores 10 + 20 = 30.
				while (i < comboAsteroideVal.length)
				{
					if (comboAsteroideVal[i].Equals(PlaneBehaviour.ComboAsteroide))
					{
						PlaneBehaviour.score = checked(PlaneBehaviour.score + (int)comboAsteroidePuntos[i]);
						PlaySound.sonidoNumero = 35;
						PlaneBehaviour.speed = 11;
						combosRealizadosAsteroide = checked(combosRealizadosAsteroide + 1);
						CmboAsteroid.CMBOAster = checked(CmboAsteroid.CMBOAster + 1);
					}
					i = checked(i + 1);
				}
				// Destroy takes effect at the end of the frame, so the lines after it still run.
				Destroy(collision.gameObject);
				Destroy(gameObject);
				PlaySound.sonidoNumero = 34;
				// The explosion is placed at the "meteore" marker, not at this asteroid, so that
				// marker must exist in the scene.
				Instantiate(bullitPrefab, GameObject.Find("meteore").transform.position, transform.rotation);
			}
			Destroy(collision.gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string tag = other.gameObject.tag;
		AsteroidControl.colisiones = checked(AsteroidControl.colisiones + 1);
		// Touching the ship breaks the asteroid run, resets the shot type and spends one fuel
		// unit, which FuelControl turns into a lost life at zero.
		if (tag == "nave")
		{
			PlaneBehaviour.ComboAsteroide = 0;
			PlaneBehaviour.tipoBala = 0;
			FuelControl.FUEL = checked(FuelControl.FUEL - 1);
			PlaySound.sonidoNumero = 45;
		}
	}
}

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class BinBoxBehaviour : MonoBehaviour
{
	public GameObject[] prefabPersonajesMalos;

	/// <summary>
	/// Starts the ending when true; terminaJuego clears it when the ending is over.
	/// </summary>
	public static bool terminarJuego;

	/// <summary>
	/// Set at the start of the ending so that Update neither moves the boss nor starts the ending
	/// again; this file only sets it.
	/// </summary>
	public static bool inhibeTerminaJuego;

	public float turnSpeed;

	public float climbSpeed;

	public float climbLimit;

	public float diveSpeed;

	public float diveLimit;

	public float topLimit;

	public float bottomLimit;

	public float leftLimit;

	public float rightLimit;

	public static float speed = 5f;

	private Quaternion defaultTilt;

	/// <summary>
	/// Frame counters, not seconds: both grow by one in each Update.
	/// </summary>
	public int tiempoEmision;

	public int tiempoMovimiento;

	public BinBoxBehaviour()
	{
		turnSpeed = 45f;
		climbSpeed = 5f;
		climbLimit = 40f;
		diveSpeed = 5f;
		diveLimit = 320f;
		topLimit = 15f;
		bottomLimit = 5f;
		leftLimit = -10f;
		rightLimit = -28f;
	}

	/// <summary>
	/// Counts the frame, moves and spawns, then starts the ending. StartCoroutine runs terminaJuego
	/// up to its first yield at once, and inhibeTerminaJuego is set before that yield, so the
	/// ending starts only once.
	/// </summary>
	public virtual void Update()
	{
		defaultTilt = transform.rotation;
		defaultTilt.x = 0f;
		defaultTilt.z = 0f;
		tiempoEmision = checked(tiempoEmision + 1);
		tiempoMovimiento = checked(tiempoMovimiento + 1);
		if (!inhibeTerminaJuego)
		{
			mueveBinBox();
		}
		generaMaloso();
		if (terminarJuego && !inhibeTerminaJuego)
		{
			StartCoroutine(terminaJuego());
		}
	}

	public virtual void mueveBinBox()
	{
		// Random.Range with ints excludes the upper bound, so values 0 to 4 cover the five clips.
		// A new pick is drawn every frame but used only once the counter passes 1600 frames.
		int movimiento = UnityEngine.Random.Range(0, 5);
		if (tiempoMovimiento > 1600)
		{
			tiempoMovimiento = 0;
			switch (movimiento)
			{
			case 0:
				animation.CrossFade("BinBox_Izquierda");
				break;
			case 1:
				animation.CrossFade("BinBox_Derecha");
				break;
			case 2:
				animation.CrossFade("BinBox_Arriba");
				break;
			case 3:
				animation.CrossFade("BinBox_Abajo");
				break;
			case 4:
				animation.CrossFade("BinBox_Giro");
				break;
			}
		}
	}

	public virtual void generaMaloso()
	{
		// Spawns every 350 frames, except during the ending or while paused. The counter keeps
		// growing during a pause, so a spawn follows right after the pause ends.
		if (tiempoEmision >= 350 && !terminarJuego && Time.timeScale != 0f)
		{
			tiempoEmision = 0;
			// Values 0 to 3 give one per marker, so the default case is not reached; the chosen
			// marker must exist for Find.
			int spawn = UnityEngine.Random.Range(0, 4);
			int maloso = UnityEngine.Random.Range(0, prefabPersonajesMalos.Length);
			string spawnNombre;
			switch (spawn)
			{
			case 0:
				spawnNombre = "spawnUno";
				break;
			case 1:
				spawnNombre = "spawnDos";
				break;
			case 2:
				spawnNombre = "spawnTres";
				break;
			case 3:
				spawnNombre = "spawnCuatro";
				break;
			default:
				spawnNombre = null;
				break;
			}
			// The first two markers use one spawn sound and the other two use another.
			if (spawn == 0 || spawn == 1)
			{
				PlaySound.sonidoNumero = 50;
			}
			else
			{
				PlaySound.sonidoNumero = 51;
			}
			Instantiate(prefabPersonajesMalos[maloso], GameObject.Find(spawnNombre).transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Ending timeline in scaled time: after 1 s the score gains 5000, a sound follows after 2.5 s
	/// and the destruction clip after 2 s more. About 8.7 s later the boss is removed,
	/// TimerControl.startTime is zeroed and terminarJuego is cleared, about 14.2 s in all.
	/// </summary>
	public virtual IEnumerator terminaJuego()
	{
		audio.mute = true;
		inhibeTerminaJuego = true;
		tiempoMovimiento = 0;
		GameObject scoreP = GameObject.Find("scoreP");
		scoreP.guiText.pixelOffset = new Vector2(5f, 0f);
		yield return new WaitForSeconds(1f);
		scoreP.guiText.pixelOffset = new Vector2(25f, 0f);
		PlaneBehaviour.score = checked(PlaneBehaviour.score + 5000);
		PlaySound.sonidoNumero = 47;
		yield return new WaitForSeconds(2.5f);
		PlaySound.sonidoNumero = 53;
		yield return new WaitForSeconds(2f);
		animation.CrossFade("BinBox_Destruccion");
		yield return new WaitForSeconds(8f);
		PlaySound.sonidoNumero = 56;
		yield return new WaitForSeconds(0.7f);
		Destroy(gameObject);
		TimerControl.startTime = 0;
		terminarJuego = false;
	}
}

[Serializable]
public class CameraController_iTween1 : MonoBehaviour
{
	public Transform target;

	public virtual void Update()
	{
	}
}

[Serializable]
public class CmboAsteroid : MonoBehaviour
{
	public Texture2D[] cmboAsteroid;

	public static int CMBOAster;

	/// <summary>
	/// Starts at 7, which differs from the 0 that Start sets, so the first Tiempo shows texture 0
	/// and runs the grow animation once.
	/// </summary>
	public static int imagenPrevia = 7;

	public virtual void Start()
	{
		CmboAsteroid.CMBOAster = 0;
		guiTexture.texture = cmboAsteroid[0];
	}

	public virtual void Update()
	{
		// A coroutine starts every frame. All but the one that sees a changed count end at once,
		// because imagenPrevia is updated before the first yield.
		StartCoroutine(Tiempo());
	}

	public virtual IEnumerator Tiempo()
	{
		if (CmboAsteroid.imagenPrevia != CmboAsteroid.CMBOAster)
		{
			guiTexture.texture = cmboAsteroid[CmboAsteroid.CMBOAster];
			CmboAsteroid.imagenPrevia = CmboAsteroid.CMBOAster;
			int tamano = 0;
			// The inset grows from 0 to 110 px in steps of 5, giving 23 sizes 0.015 s apart. The
			// picture then holds for 1.5 s before texture 0 returns.
			while (tamano <= 110)
			{
				// Sound 35 plays only when a combo level appears, not for 0 or for 7.
				if (CmboAsteroid.CMBOAster != 0 && CmboAsteroid.CMBOAster != 7 && tamano == 0)
				{
					PlaySound.sonidoNumero = 35;
				}
				yield return new WaitForSeconds(0.015f);
				guiTexture.pixelInset = new Rect(365f, -90f, tamano, tamano);
				tamano = checked(tamano + 5);
			}
			yield return new WaitForSeconds(1.5f);
			guiTexture.texture = cmboAsteroid[0];
			// At 7 the count restarts, and the change back to 0 triggers one more run of the
			// animation.
			if (CmboAsteroid.CMBOAster == 7)
			{
				CmboAsteroid.CMBOAster = 0;
			}
		}
	}
}

[Serializable]
public class CmboControl : MonoBehaviour
{
	public Texture2D cmboPlaneta0;

	public Texture2D cmboPlaneta1;

	public Texture2D cmboPlaneta2;

	public Texture2D cmboPlaneta3;

	public Texture2D cmboPlaneta4;

	public Texture2D cmboPlaneta5;

	public Texture2D cmboPlaneta6;

	public static int CMBO;

	public virtual void Start()
	{
		CmboControl.CMBO = 0;
		guiTexture.texture = cmboPlaneta0;
	}

	public virtual void Update()
	{
		// Counts outside 0 to 6 match no case and leave the last texture shown.
		switch (CmboControl.CMBO)
		{
		case 6:
			guiTexture.texture = cmboPlaneta6;
			break;
		case 5:
			guiTexture.texture = cmboPlaneta5;
			break;
		case 4:
			guiTexture.texture = cmboPlaneta4;
			break;
		case 3:
			guiTexture.texture = cmboPlaneta3;
			break;
		case 2:
			guiTexture.texture = cmboPlaneta2;
			break;
		case 1:
			guiTexture.texture = cmboPlaneta1;
			break;
		case 0:
			guiTexture.texture = cmboPlaneta0;
			break;
		}
	}
}

[Serializable]
public class FinalScore : MonoBehaviour
{
	public GUITexture[] trofeos;

	public static float Score;

	public static int Aciertos;

	public static int Errores;

	public static float Asteroides;

	public static int ComboPlaneta;

	public static int ComboAsteroide;

	public Rect windowRect;

	public GUIStyle customGuiStyle;

	public FinalScore()
	{
		// The window's left edge is 162 px left of the screen's centre, which is 238 on a screen
		// 800 wide.
		windowRect = new Rect(checked(Screen.width / 2 - 162), 100f, 615f, 235f);
	}

	public virtual void Start()
	{
		// Time scale is static, so a pause left on from the round would freeze this level; this
		// sets it back to normal speed.
		Time.timeScale = 1f;
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.yellow;
		windowRect = GUI.Window(0, windowRect, WindowFunction, "RESULTADO");
	}

	public virtual void WindowFunction(int windowID)
	{
		// The totals are copied from the round's counters on every draw, so they follow any later
		// change.
		FinalScore.Score = PlaneBehaviour.score;
		FinalScore.Aciertos = PlanetControl.aciertos;
		FinalScore.Errores = PlanetControl.errores;
		FinalScore.Asteroides = AsteroidControl.cuentaAsteroides;
		FinalScore.ComboPlaneta = PlanetControl.comboPlanetaRealizado;
		FinalScore.ComboAsteroide = AsteroidControl.combosRealizadosAsteroide;
		GUI.Box(new Rect(15f, 30f, 170f, 25f), "PUNTOS");
		GUI.Box(new Rect(190f, 30f, 65f, 25f), string.Empty + FinalScore.Score);
		GUI.Box(new Rect(15f, 60f, 170f, 25f), "ACIERTOS");
		GUI.Box(new Rect(190f, 60f, 65f, 25f), string.Empty + FinalScore.Aciertos);
		GUI.Box(new Rect(15f, 90f, 170f, 25f), "ERRORES");
		GUI.Box(new Rect(190f, 90f, 65f, 25f), string.Empty + FinalScore.Errores);
		GUI.Box(new Rect(15f, 120f, 170f, 25f), "ASTEROIDES");
		GUI.Box(new Rect(190f, 120f, 65f, 25f), string.Empty + FinalScore.Asteroides);
		GUI.Box(new Rect(15f, 150f, 170f, 25f), "COMBOS PLANETAS");
		GUI.Box(new Rect(190f, 150f, 65f, 25f), string.Empty + FinalScore.ComboPlaneta);
		GUI.Box(new Rect(15f, 180f, 170f, 25f), "COMBOS ASTEROIDES");
		GUI.Box(new Rect(190f, 180f, 65f, 25f), string.Empty + FinalScore.ComboAsteroide);
		int i = 0;
		// Shows one trophy per planet combo, starting from trofeos[0].
		while (i < FinalScore.ComboPlaneta)
		{
			trofeos[i].enabled = true;
			i = checked(i + 1);
		}
	}
}

[Serializable]
public class FuelControl : MonoBehaviour
{
	public Texture2D fuel1;

	public Texture2D fuel2;

	public Texture2D fuel3;

	public Texture2D fuel4;

	public Texture2D fuel5;

	public Texture2D fuel0;

	public static int FUEL;

	public virtual void Start()
	{
		FuelControl.FUEL = 5;
	}

	public virtual void Update()
	{
		// Fuel above 5 or below 0 matches no case and leaves the gauge as it was.
		switch (FuelControl.FUEL)
		{
		case 5:
			guiTexture.texture = fuel5;
			break;
		case 4:
			guiTexture.texture = fuel4;
			break;
		case 3:
			guiTexture.texture = fuel3;
			break;
		case 2:
			guiTexture.texture = fuel2;
			break;
		case 1:
			guiTexture.texture = fuel1;
			break;
		case 0:
			// At zero fuel a remaining life is spent and the tank refilled: FUEL 0 with LIVES 2
			// becomes LIVES 1 and FUEL 5. With no lives left, the gauge shows empty, sound 36 is
			// requested and TimerControl.startTime is zeroed, every frame while fuel stays at 0.
			if (HealthControl.LIVES == 0)
			{
				guiTexture.texture = fuel0;
				PlaySound.sonidoNumero = 36;
				TimerControl.startTime = 0;
			}
			else
			{
				HealthControl.LIVES = checked(HealthControl.LIVES - 1);
				FuelControl.FUEL = 5;
			}
			break;
		}
	}
}

[Serializable]
public class GoldPlaneControl : MonoBehaviour
{
	/// <summary>
	/// Fireballs vanish on the gold ship without harming it.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		string tag = collision.gameObject.tag;
		if (tag == "fireBall")
		{
			Destroy(collision.gameObject);
		}
	}

	/// <summary>
	/// While the ship stays in its trigger, the gold ship grants a life and removes itself; the
	/// removal takes effect at the end of the frame.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		string tag = other.gameObject.tag;
		if (tag == "nave")
		{
			PlaySound.sonidoNumero = 43;
			HealthControl.LIVES = checked(HealthControl.LIVES + 1);
			Destroy(gameObject);
		}
	}
}

[Serializable]
public class HealthControl : MonoBehaviour
{
	public Texture2D health0;

	public Texture2D health1;

	public Texture2D health2;

	public Texture2D health3;

	public Texture2D health4;

	public static int LIVES;

	public virtual void Start()
	{
		// Each level start sets the static count to two lives.
		HealthControl.LIVES = 2;
		guiTexture.texture = health2;
	}

	public virtual void Update()
	{
		// Up to four lives are drawn; a higher count leaves the previous picture.
		switch (HealthControl.LIVES)
		{
		case 4:
			guiTexture.texture = health4;
			break;
		case 3:
			guiTexture.texture = health3;
			break;
		case 2:
			guiTexture.texture = health2;
			break;
		case 1:
			guiTexture.texture = health1;
			break;
		case 0:
			guiTexture.texture = health0;
			break;
		}
	}
}

[Serializable]
public class HideCursorScript : MonoBehaviour
{
	public virtual void Update()
	{
		// While escape is held, time scale 0 freezes the game and the pause background and both
		// buttons are shown, so those objects must exist in the scene.
		if (Input.GetKey("escape"))
		{
			Time.timeScale = 0f;
			GameObject objeto = GameObject.Find("imagenFondo");
			objeto.guiTexture.enabled = true;
			objeto = GameObject.Find("btnPausaJugar");
			objeto.guiTexture.enabled = true;
			objeto = GameObject.Find("btnPausaInstrucc");
			objeto.guiTexture.enabled = true;
		}
	}
}
