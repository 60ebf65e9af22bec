/*
 * Waits for the big-boss flag, then runs a one-time sequence: two explosion cues and a spawn cue
 * spread over 4.8 seconds, removal of the inner tunnel pieces, the boss spawn and a jump of the
 * ship to a fixed spot.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class instantiateBinbox : MonoBehaviour
{
	public Transform engendraBigBoss;
	public Transform mueveNaveOrion;

	private bool inhibeGenerador ;
	public static bool bigBossEnabled;

	public virtual void Update()
	{
		// A new coroutine starts every frame, but all except the first exit at once because
		// inhibeGenerador is set before the first wait.
		StartCoroutine_Auto(muestraBB());
	}

	public virtual IEnumerator muestraBB()
	{
		if (bigBossEnabled && !inhibeGenerador)
		{
			inhibeGenerador = true;

			yield return new WaitForSeconds(1.2f);
			PlaySound.sonidoNumero = 51;//sonido hacer explotar todo

			yield return new WaitForSeconds(2.4f);
			PlaySound.sonidoNumero = 51;//sonido hacer explotar todo

			yield return new WaitForSeconds(1.2f);
			PlaySound.sonidoNumero = 55;//sonido engendra bigBoss

			Destroy(GameObject.Find("TunelDentro01"));
			Destroy(GameObject.Find("TunelDentro02"));

			Time.timeScale = 0.5f;

			Vector3 position = new Vector3(-27, 8, -9100);
			Instantiate(engendraBigBoss, position, Quaternion.identity);

			mueveNaveOrion.position = new Vector3(0, 15, -9020);

			Time.timeScale = 1;

		}

	}
}
