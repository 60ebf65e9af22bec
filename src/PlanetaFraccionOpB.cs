/*
 * Forwards ship triggers, with the static correctness flag set through guardaValor and shared by
 * all instances, to PlanetControl.verificaInfo. Fireballs striking it are destroyed.
 */
using UnityEngine;

public class PlanetaFraccionOpB : MonoBehaviour {

	public static bool VALOR;
	
	public static void guardaValor (bool valor) 
	{
		VALOR = valor;
	}
	
	public void OnTriggerEnter (Collider other) {
		
		switch (other.gameObject.tag) 
		{
				
				case "nave":
				PlanetControl.verificaInfo(other, VALOR,  this.gameObject);
				break;
		}
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		switch (collision.gameObject.tag) 
		{
				case "fireBall":
				Destroy(collision.gameObject);
				break;
		}
	}	
}
