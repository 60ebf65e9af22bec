/*
 * Enemy that drifts forward until the boss appears, slows the ship and drains fuel on contact, and
 * dies to fireballs for 50 points and an explosion effect.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class badboysbehaviour : MonoBehaviour
{
	public Transform bullitPrefab;
	public static int colisiones;
	/// <summary>
	/// Hit count shared by all enemies; with valorMaloso at 1, every counted hit kills the enemy
	/// struck.
	/// </summary>
	public static float contadorColision;

	public static int valorMaloso = 1;

	public virtual void OnTriggerEnter(Collider other)
	{
		string tag = other.gameObject.tag;

		if (tag == "nave")
		{
			// Each contact costs 3 speed, and a result below 8 is reset to 11, so a speed of 10
			// drops to 7 and then becomes 11.
			PlaneBehaviour.speed -= 3;

			if (PlaneBehaviour.speed < 8)
				PlaneBehaviour.speed = 11;

			PlaneBehaviour.ComboPlaneta = 0;
			PlaneBehaviour.ComboAsteroide = 0;
			FuelControl.FUEL--;

			PlaySound.sonidoNumero = 45;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		string tag = collision.gameObject.tag;

		if (tag == "fireBall" && !MueveNave.BigBossEnabled)
		{
			contadorColision += 1;

			if (contadorColision == valorMaloso)
			{
				contadorColision = 0;

				PlaneBehaviour.score += 50;
				Destroy(gameObject);

				PlaySound.sonidoNumero = 46;
				explosionMalo();
			}

			Destroy(collision.gameObject);
		}
	}

	public virtual void Update()
	{
		if (MueveNave.BigBossEnabled == false && Time.timeScale != 0)
		{
			// Moves 0.5 units along local forward per frame, not per second, and stays still while
			// time is frozen at 0.
			gameObject.transform.Translate(Vector3.forward * 0.5f);
		}
	}

	public virtual void explosionMalo()
	{
		string animacion = String.Empty;
		string tag = gameObject.tag;

		if (tag == "aminowuana")
			animacion = "explosionMalo1";
		else if (tag == "cuboEnojado")
			animacion = "explosionMalo2";
		else if (tag == "minaGira")
			animacion = "explosionMalo3";
		else if (tag == "planchaHos")
			animacion = "explosionMalo4";
		else if (tag == "sombreroGira")
			animacion = "explosionMalo5";

		// The tag picks a scene object that gives the effect its position, so that object must
		// exist; Destroy above is deferred, so transform is still readable here.
		Instantiate(bullitPrefab, GameObject.Find(animacion).transform.position, transform.rotation);
	}
}
