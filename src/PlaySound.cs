/*
 * Each frame plays the clip at index sonidoNumero, then sets that index to 44.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public AudioClip[] tocaSonidoDe;
	public static int sonidoNumero;

	public void Update () 
	{
		audio.PlayOneShot(tocaSonidoDe[sonidoNumero]);
		sonidoNumero = 44;
	}
}
