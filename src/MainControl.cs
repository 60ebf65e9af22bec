/*
 * Runs the spawning loop for a flying scene. Each frame, while the big-boss flag on
 * instantiateBinbox is off, Update copies the z of the "spawnPoint" object into positionObject
 * and, if time remains, runs the branch of segunNivel chosen by NIVEL. In branch 1, generaPlaneta
 * picks a row of arregloReactivos1 and puts its prompt in muestraMision, which OnGUI draws. It
 * then places an integer planet, a fraction planet and an enemy at z values below positionObject,
 * sometimes adding an asteroid, a clock pickup or a golden ship. eligioPlaneta blocks a new pair
 * until verificaFaltaDePlanetas sees the spawn point pass the current one. InicioVariables resets
 * static state across many classes.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MainControl : MonoBehaviour{
	/// <summary>
	/// Text placed before the fraction prompt in muestraMision when the chosen row's flag is "1";
	/// being public, it is set on the component.
	/// </summary>
	public string cadenaUno;
	/// <summary>
	/// Static prompt text: generaPlaneta writes it, InicioVariables clears it, and OnGUI copies it
	/// to the screen on every GUI event.
	/// </summary>
	public static string muestraMision="";
	public GameObject[] prefabPersonajesMalos;
	public GameObject[] prefabPlanetInt;
	public GameObject[] prefabPlanetFrac;
	public GameObject[] prefabMeteor;
	/// <summary>
	/// z of the second planet of the current pair; verificaFaltaDePlanetas compares the spawn point
	/// against it.
	/// </summary>
	public static int posicionPlanetaLejano;
	public GameObject prefabNaveDorada;
	public GameObject prefabTimer;
	public AsteroidControl asteroidClass;
	public TimerControl timerClass;
	public static int rngXmin = -12; // valor min posicion en X
	public static int rngXmax = -28;  // valor max posicion en X
	/// <summary>
	/// Random.Range with int arguments excludes the max, so spawned objects get a y from 5 to 24.
	/// </summary>
	public static int rngYmin = 5; // valor min posicion en Y
	public static int rngYmax = 25;  // valor max posicion en Y
	/// <summary>
	/// Picks the branch in segunNivel; minus one, it is also the index into porcentajeEnemigos.
	/// </summary>
	public static int NIVEL;
	/// <summary>
	/// Rewritten from the spawn point's z every Update, then shifted by each generator called in
	/// the same frame, so the offsets stack only within one call chain.
	/// </summary>
	public static int positionObject;
	public static int varCuentaPlaneta;
	/// <summary>
	/// True while a planet pair is live; it stops generaPlaneta from spawning another pair every
	/// frame.
	/// </summary>
	public static bool eligioPlaneta;
	/// <summary>
	/// Together with rangoMaximo, the inclusive row range for arregloReactivos1; 0 to 29 covers all
	/// 30 rows because generaPlaneta adds 1 to the exclusive max.
	/// </summary>
	public static int rangoMinimo;
	public static int rangoMaximo=29;
	/// <summary>
	/// Copy of NIVEL taken in Start; InicioVariables writes it back into NIVEL.
	/// </summary>
	public static int NivelInicio;
	
	/// <summary>
	/// Number of planet pairs per asteroid, indexed by NIVEL-1; with NIVEL 1 the value is 1, so
	/// every pair brings an asteroid.
	/// </summary>
	public UnityScript.Lang.Array porcentajeEnemigos = new int[]{1,6,8,10,15};
	
	/// <summary>
	/// Each row: [0] is the flag. For "0", [1] is the integer prompt and integer-prefab number, and
	/// [3] the fraction-prefab number. For "1", [1] is the fraction prompt, [2] the integer-prefab
	/// number and [3] the fraction-prefab number. Integer prefabs are indexed number-1, fraction
	/// prefabs number-2.
	/// </summary>
	public UnityScript.Lang.Array arregloReactivos1 = new string[][]{   new string[]{"0",          // caso 0
																  "2",			
															       "1/2",			
															       "2"},			
															    new string[]{"1",	// caso 1
																  "1/2",			
															      "1",			    
															      "2"},			    
																 
																new string[]{"1",	// caso 2
																  "1/3",			
															      "2",			    
															      "3"},
	                                                         new string[]{"0",      // caso 3 
                                                                   "1",
                                                                   "1/4",
                                                                   "4"},
																 
																new string[]{"1",	// caso 4
																  "1/3",			
															      "3",			    
															      "3"},
                                                             new string[]{"0",      // caso 5
                                                                   "2",
                                                                   "1/5",
                                                                   "5"},
																 
																new string[]{"1",	// caso 6
																  "1/6",			
															      "3",			    
															      "6"},
																
																new string[]{"0",	// caso 7
																  "5",			
															      "1/3",			    
															      "3"},
																
																new string[]{"1",	// caso 8
																  "1/4",			
															      "8",			    
															      "4"},
																
																	
 	new string[]{"0",      // caso 9 
                 "6",
                 "1/5",
                 "5"},
															
                new string[]{"1",	// caso 10
                  "1/6",			
                  "1",			    
                  "6"},
															
                 new string[]{"1",	// caso 11
                   "1/7",			
                   "7",			    
                   "7"},			    
								 
                new string[]{"0",      // caso 12 
                             "1",
                             "1/8",
                             "8"},
															
															
                 new string[]{"1",	// caso 13
                   "1/9",			
                   "2",			    
                   "9"},			    
																 
                 new string[]{"0",      // caso 14 
                              "8",
                              "1/6",
                              "6"},
															
                 new string[]{"1",	// caso 15
                   "1/7",			
                   "3",			    
                   "7"},
																 
																 
                 new string[]{"1",	// caso 16
                   "1/8",			
                   "5",			    
                   "8"},
																
																 
                 new string[]{"1",	// caso 17
                   "1/4",			
                   "8",			    
                   "4"},
																
                 new string[]{"0",      // caso 18
                              "4",
                              "1/3",
                              "3"},
																
																
                 new string[]{"1",	// caso 19
																  "1/4",			
															      "7",			    
															      "4"},
																
																
                 new string[]{"0",      // caso 20
                              "5",
                              "1/5",
                              "5"},
																
																
                 new string[]{"1",	// caso 21
                   "1/5",			
                   "3",			    
                   "5"},
																
																
                 new string[]{"1",	// caso 22
                   "1/6",			
                   "1",			    
                   "6"},
																
																
                 new string[]{"0",      // caso 23
                   "8",
                   "1/5",
                   "5"},

                 new string[]{"1",	// caso 24			
															      "1/6",			
															      "1",			    
															      "6"},
															
                 new string[]{"0",      // caso 25
                              "1",
                              "1/4",
                              "4"},
                 new string[]{"1",	// caso 26			
															      "1/3",			
															      "3",			    
															      "3"},
                 new string[]{"0",      // caso 27
                              "5",
                              "1/4",
                              "4"},
															    new string[]{"0",      // caso 28
                              "4",
                              "1/5",
                              "5"},
																new string[]{"1",	// caso 29
                              "1/6",			
                              "2",			    
                              "6"}
		};
	
	public virtual void  OnGUI (){
		
		int indexReact= Random.Range (rangoMinimo, rangoMaximo);
		// Looked up by name on every GUI event; the text shown is whatever generaPlaneta last
		// stored.
		GameObject textMessages=GameObject.Find("textMessages");
		textMessages.guiText.text=muestraMision;
		
	}
	// Use this for initialization
	public virtual void  Start (){
		// Must come before InicioVariables, which copies NivelInicio back into NIVEL.
		NivelInicio=NIVEL;
		InicioVariables();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
			
			// Once segunNivel sets this flag, nothing here runs, so spawning and the time check
			// stop.
			if(!instantiateBinbox.bigBossEnabled)
			{
				// The cast truncates the z value to an int.
				positionObject=(int)GameObject.Find("spawnPoint").transform.position.z;
				
				controlaReactivo();
			}
	}
	
	/****************************
	 * funcion que controla reactivo segun el tiempo
	 * *************************/
	public virtual void  controlaReactivo (){
		// Only an exact zero ends the run; any other value, negative included, keeps spawning.
		if(TimerControl.timeRemaining!=0 )
		{ 
			segunNivel();
		}
		else
			muestraTimeOver();
	}
	
	public virtual void  muestraTimeOver (){
		// Ends the player; inside the Unity editor Application.Quit has no effect.
		Application.Quit ();
		
	}
	
	
	
	/**************************
	 * cuenta cuantos planetas se han instanciado para generar un asteroide
	 * *************************/
	public virtual void  cuentaPlaneta (){
		varCuentaPlaneta++;
		// Example with NIVEL 1: the counter goes to 1, matches element 0 (value 1), an asteroid
		// spawns and the counter returns to 0.
		if(varCuentaPlaneta==(int)porcentajeEnemigos[NIVEL-1])
		{
			generaAsteroide();
			varCuentaPlaneta=0;
		}
	}
	
	/**************************
	 * funcion para generar un planeta int o frac
	 * *************************/
	public virtual void  generaPlaneta (){
		// Creates a pair only when none is live; otherwise it checks whether the live pair has
		// been passed.
		if(!eligioPlaneta)
		{
			int posPlanetaLejano=0;
			// Adding 1 makes rangoMaximo reachable, since the int max is exclusive: 0 to 29.
			int indexReact= Random.Range (rangoMinimo, rangoMaximo+1);
			// Removes one leftover tagged object before placing the new pair.
			eliminaPlaneta();
			// Runs before the planet offset, so an asteroid shifts the planets too. With a spawn z
			// of -1000: asteroid -1150, first planet -1310, second planet -1220, enemy -1430.
			cuentaPlaneta(); // cuenta y genera asteroids
			positionObject = positionObject + (-160);
			posPlanetaLejano=posPlanetaLejano + (positionObject+90);
			Vector3 posicionPlaneta = new Vector3(Random.Range(rngXmin,rngXmax), 
			                                      Random.Range(rngYmin,rngYmax), 
			                                      positionObject);
			// One-based number of the chosen row, 1 to 30.
			PlaySound.sonidoNumero=UnityBuiltins.parseInt(indexReact + 1);
			// 0 or 1; it decides which planet type takes the nearer z and which takes
			// posPlanetaLejano.
			int randomPlaneta=Random.Range(0, 2);
			
			// Example, row 3 {"0","1","1/4","4"}: the prompt ends in 1, the integer prefab is
			// index 0 and the fraction prefab index 2.
			if(((string[])arregloReactivos1[indexReact])[0] == "0")	// si el primer valor es 0, es porque el Planeta es entero
			{
				muestraMision= "   Toma un Entero: "+ ((string[])arregloReactivos1[indexReact])[1];
				if(randomPlaneta==0)
				{
					Instantiate(prefabPlanetInt[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[1])-1], posicionPlaneta, Quaternion.identity);
					// The planet type that matches the prompt gets true and the other gets false,
					// in every branch.
					PlanetaEntero.guardaValor(true);
					posicionPlaneta = new Vector3(Random.Range(rngXmin,rngXmax),
					                              Random.Range(rngYmin,rngYmax), 
					                              posPlanetaLejano);
					Instantiate(prefabPlanetFrac[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[3])-2], posicionPlaneta, Quaternion.identity);
					
					PlanetaFraccion.guardaValor(false);
				}else{
					Instantiate(prefabPlanetFrac[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[3])-2], posicionPlaneta, Quaternion.identity);
					PlanetaFraccion.guardaValor(false);
					
					posicionPlaneta = new Vector3(Random.Range(rngXmin,rngXmax), 
					                              Random.Range(rngYmin,rngYmax), 
					                              posPlanetaLejano);
					
					Instantiate(prefabPlanetInt[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[1])-1], posicionPlaneta, Quaternion.identity);
					PlanetaEntero.guardaValor(true);
				}
				// Stored so verificaFaltaDePlanetas can tell when the pair has been passed.
				posicionPlanetaLejano= posPlanetaLejano;
				generaPersonajesMalos();
			}
			else
			{
				// Example, row 2 {"1","1/3","2","3"}: the prompt is cadenaUno followed by "1/3",
				// the fraction prefab is index 1 and the integer prefab index 1.
				muestraMision= cadenaUno + " "+ ((string[])arregloReactivos1[indexReact])[1];
				// Here 1 puts the fraction first, while in the integer branch 0 puts the integer
				// first; in both branches either order can occur.
				if(randomPlaneta==1)
				{
					Instantiate(prefabPlanetFrac[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[3])-2], posicionPlaneta, Quaternion.identity);
					PlanetaFraccion.guardaValor(true);
					posicionPlaneta = new Vector3(Random.Range(rngXmin,rngXmax), 
					                              Random.Range(rngYmin,rngYmax), 
					                              posPlanetaLejano);
					Instantiate(prefabPlanetInt[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[2])-1], posicionPlaneta, Quaternion.identity);
					PlanetaEntero.guardaValor(false);
				}
				else
				{
					Instantiate(prefabPlanetInt[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[2])-1], posicionPlaneta, Quaternion.identity);
					PlanetaEntero.guardaValor(false);
					posicionPlaneta = new Vector3(Random.Range(rngXmin,rngXmax), 
					                              Random.Range(rngYmin,rngYmax), 
					                              posPlanetaLejano);
					
					Instantiate(prefabPlanetFrac[UnityBuiltins.parseInt(((string[])arregloReactivos1[indexReact])[3])-2], posicionPlaneta, Quaternion.identity);
					PlanetaFraccion.guardaValor(true);
				}
				posicionPlanetaLejano= posPlanetaLejano;
				
				generaPersonajesMalos();
			}
			eligioPlaneta=true;
		}
		else
		{
			verificaFaltaDePlanetas();
		}
	}
	/***************************************
	 * Funcion para verificar si no hay planetas, en caso de que no haya ninguno
	 * se eligira un planeta/reaccion
	 * *************************************/
	public virtual void  verificaFaltaDePlanetas (){
		// Example: with posicionPlanetaLejano -1220 this holds once the spawn z drops below -1311,
		// just past the nearer planet at -1310. Clearing eligioPlaneta lets the next frame spawn a
		// new pair.
		if(positionObject + 91 < posicionPlanetaLejano && eligioPlaneta)
		{
			eliminaPlaneta();
			eligioPlaneta=false;
		}
	}
	
	/**************************
	 * Elimina los planetas anteriores
	 * *************************/
	public virtual void  eliminaPlaneta (){
		// FindWithTag returns a single object, so each call removes at most one tagged planet.
		GameObject par = GameObject.FindWithTag ("planetaElimina");
		Destroy(par);
	}
	/*************************
	 * Funcion para generar un astroide cada que se generen un numero s planetas
	 * *************************/
	public virtual void  generaAsteroide (){
		positionObject = positionObject + (-150);
		
		// The int max is exclusive, so any prefabMeteor entry can be picked.
		int selectAsteroide=Random.Range(0, prefabMeteor.Length);
		
		Vector3 posicionMeteor = new Vector3(Random.Range(rngXmin,rngXmax), 
		                                     Random.Range(rngYmin,rngYmax), 
		                                     positionObject);
		
		Instantiate(prefabMeteor[selectAsteroide], posicionMeteor, Quaternion.identity);
	}
	/*************************
	 * Funcion para generar la nave dorada y la instancie en la posicion en z
	 * *************************/
	public virtual void  generaNaveDorada (){
		positionObject = positionObject + (-170);
		
		Vector3 posicionMeteor = new Vector3(Random.Range(rngXmin,rngXmax), 
		                                     Random.Range(rngYmin,rngYmax), 
		                                     positionObject);
		
		Instantiate(prefabNaveDorada, posicionMeteor, Quaternion.identity);
		// Blocks segunNivel from spawning another golden ship until InicioVariables clears the
		// flag.
		TimerControl.seGeneroNaveDorada=true;
	}
	
	/**************************
	 * funcion que instancia personajes malos
	 * *************************/
	public virtual void  generaPersonajesMalos (){
		
		// Places the enemy 120 below the z the caller left in positionObject.
		positionObject = positionObject + (-120);
		int numero=Random.Range(0, prefabPersonajesMalos.Length);
		
		Vector3 posicionMaloBasico = new Vector3(Random.Range(rngXmin,rngXmax), 
		                                         Random.Range(rngYmin,rngYmax), 
		                                         positionObject);
		
		Instantiate(prefabPersonajesMalos[numero], posicionMaloBasico, Quaternion.identity);	
	}
	
	/**************************
	 * funcion para generar el binbox del reloj
	 * *************************/
	public virtual void  generaReloj (){
		positionObject = positionObject + (-180);
		
		Vector3 posicionReloj = new Vector3(Random.Range(rngXmin,rngXmax), 
		                                    Random.Range(rngYmin,rngYmax), 
		                                    positionObject);
		
		Instantiate(prefabTimer, posicionReloj, Quaternion.identity);
		// Blocks further clocks in segunNivel until InicioVariables sets this back to 0.
		TimerControl.tiempoAdicional=1;
	}
	
	public virtual void  segunNivel (){
		switch(NIVEL)
		{
		case 1:

			/// NIVEL=1 : lo que debe aparecer en nivel basico es planetTour principal
			
			Debug.Log("Paso Basico");
			generaPlaneta(); // planetTour Principal
			// The clock appears only under 20 seconds remaining, before any clock has spawned, and
			// with CmboControl.CMBO non-zero.
			if(TimerControl.timeRemaining<20 && TimerControl.tiempoAdicional == 0 && CmboControl.CMBO != 0)
				generaReloj();
			
			if(TimerControl.referEmisionNave > TimerControl.timeRemaining &&
			   !TimerControl.seGeneroNaveDorada )
			{
				generaNaveDorada();
			}
			// Near the end of the time, after the clock was taken, this branch sets NIVEL to 0 and
			// jumps to case 0.
			if(TimerControl.timeRemaining<3 && TimerControl.tomoReloj)
			{
				instantiateBinbox.bigBossEnabled=true;	// para que entre al bigboss
				audio.mute=true; // mute music for Scene1
				NIVEL=0;
			}
			if(NIVEL!=0)
				break;
			goto case 0;

		case 0:
			/// NIVEL=0 : lo que debe aparecer en nivel avanzado es planet Trainer

			InicioVariables();
			Debug.Log("Anvanzado");
			GameObject messages = GameObject.Find("messages");
			messages.guiTexture.enabled=false;
			MueveNave.BigBossEnabled=true;
			
			instantiateBinbox.bigBossEnabled=true;	// para que entre al bigboss
			// Adds 1200 to the timer's start value when entering the big-boss stage.
			TimerControl.startTime+=1200;
			audio.mute=true; // mute music for Scene1
			break;
		case 2:
			/// NIVEL=2 : nivel bigboss
			Debug.Log("BigBoss");
			instantiateBinbox.bigBossEnabled=true;	// para que entre al bigboss
			TimerControl.startTime+=1200;
			audio.mute=true; // mute music for Scene1
			break;
		}
	}
	
	public static void InicioVariables ()
	{
		// Disables the instantiateBinbox component on the "Cuadrilatero" object; this is static,
		// so it can be called without an instance.
		GameObject incremento=GameObject.Find("Cuadrilatero");
		((instantiateBinbox)incremento.GetComponent(typeof(instantiateBinbox))).enabled=false;
		
		aquilesRotation.cuentaAciertos=0;
		instantiateBinbox.bigBossEnabled=false;
		
		MueveNave.terminaJuego2=false;
		MueveNave.unidadesRealizadas=0;
		MueveNave.BigBossEnabled=false;
		
		BinBoxBehaviour.terminarJuego=false;
		BinBoxBehaviour.inhibeTerminaJuego=false;
		TimerControl.seGeneroNaveDorada=false;
		
		TimerControl.tiempoAdicional=0; // bandera que para que aparezca una vez en todo el juego
		TimerControl.tomoReloj=false;
		AsteroidControl.colisiones=0;
		AsteroidControl.combosRealizadosAsteroide =0;
		AsteroidControl.valorAsteroide =1;
		AsteroidControl.cuentaAsteroides=0;
		AsteroidControl.contadorColision=0;
		posicionPlanetaLejano=0;
		varCuentaPlaneta=0;
		eligioPlaneta=false;
		muestraMision="";
		// Restores the full 0 to 29 row range that generaPlaneta draws from.
		rangoMinimo=0;
		rangoMaximo=29;
		FuelControl.FUEL=0;
		HealthControl.LIVES=1;
		PlaneBehaviour.score=0;
		PlaneBehaviour.Juego=0;
		PlaneBehaviour.Nivel=0;
		PlaneBehaviour.tipoBala=0;		
		PlaneBehaviour.ComboPlaneta=0;
		PlaneBehaviour.ComboAsteroide=0;		
		PlanetControl.puntosDefault=50;
		PlanetControl.aciertos=0;
		PlanetControl.errores=0;
		PlanetControl.comboPlanetaRealizado=0;
		PlaySound.sonidoNumero=44;		
		CmboControl.CMBO=0;		
		CmboAsteroid.CMBOAster=0;		
		CmboAsteroid.imagenPrevia=7;		
		AsteroidControl.combosRealizadosAsteroide=0;		
		// Returns NIVEL to its value at Start, including after segunNivel set it to 0.
		NIVEL=NivelInicio;
	}
}
