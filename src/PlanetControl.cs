/*
 * Scores the ship's contact with a planet. A true value adds points and advances the planet combo;
 * a false value resets the combos, costs one fuel and counts an error. Either way the planet is
 * destroyed and MainControl.eligioPlaneta is cleared.
 */
using UnityEngine;
using UnityScript.Lang;

public class PlanetControl : MonoBehaviour {

	public static bool VALOR;
	public static float puntosDefault = 50;
	public static int aciertos, errores;
	public static int comboPlanetaRealizado;
	public static int cuentaPlanetas;
	/// <summary>
	/// Paired by index with comboPlanetaPuntos. Because ComboPlaneta is incremented first, the 5th
	/// hit in a row adds 50 more points, the 8th adds 100, and so on up to 1600 at the 20th.
	/// </summary>
	public static Array comboPlanetaVal = new Array(5, 8, 10, 13, 15, 20);
	public static Array comboPlanetaPuntos = new Array(50, 100, 200, 400, 800, 1600);
	
	public static void verificaInfo(Collider other, bool estableceValor,  GameObject planeta) 
	{
		VALOR = estableceValor;
		
		switch (other.gameObject.tag) 
		{
				
				case "nave":
				if(VALOR)
				{
					PlaneBehaviour.score = (int)(PlaneBehaviour.score + puntosDefault);
					PlaneBehaviour.ComboPlaneta++;
					PlaySound.sonidoNumero = 31;
					aciertos ++;
					for(var i = 0; i < comboPlanetaVal.length; i++)
					{
						if(comboPlanetaVal[i].Equals(PlaneBehaviour.ComboPlaneta))
						{
							PlaneBehaviour.score = PlaneBehaviour.score + (int) comboPlanetaPuntos[i];
							CmboControl.CMBO++;
							PlaySound.sonidoNumero = 33;
							PlaneBehaviour.speed = 11;
							comboPlanetaRealizado ++;
						}
						
					}
									
				}
				else 
				{
					comboPlanetaRealizado = 0;
					PlaySound.sonidoNumero = 32;
					PlaneBehaviour.ComboPlaneta = 0;
					CmboControl.CMBO = 0;
					FuelControl.FUEL --;
					errores ++;
					cuentaPlanetas ++;
					// cuentaPlanetas is not reset by hits, so every third miss counted here
					// switches the sound to 48 and restarts the count.
					if(cuentaPlanetas > 2)
					{
						PlaySound.sonidoNumero = 48;
						cuentaPlanetas = 0;
					}
				}
				
				Destroy(planeta);
				MainControl.eligioPlaneta = false;
				break;
		}
	}
}
