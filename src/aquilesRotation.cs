/*
 * Spins a target box and counts fireball hits in a total shared by every box; each hit hides the
 * box for three seconds, and the fifth hit ends the game.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class aquilesRotation : MonoBehaviour
{
	/// <summary>
	/// Static, so hits on all boxes add up toward the five.
	/// </summary>
	public static int cuentaAciertos;

	public virtual void Update()
	{
		gameObject.transform.Rotate(30 * Time.deltaTime, 30 * Time.deltaTime, 0);
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		string tag = collision.gameObject.tag;

		if (tag == "fireBall")
		{
			cuentaAciertos++;

			// Only the renderer is hidden, so the collider still counts hits while the box is
			// invisible.
			transform.renderer.enabled = false;
			Destroy(collision.gameObject);

			if (cuentaAciertos == 5)
			{
				Destroy(gameObject);
				terminaJuego();
			}

			else if (!BinBoxBehaviour.terminarJuego)
			{
				PlaySound.sonidoNumero = 52;

				yield return new WaitForSeconds(3);

				transform.renderer.enabled = true;
			}
		}
	}

	public virtual void terminaJuego()
	{
		BinBoxBehaviour.terminarJuego = true;
		cuentaAciertos = 0;
	}
}
