/*
 * Score display state: vioMaximos tells whether the player has already seen the best scores, so
 * PuntajeDB only posts a new score while it is false; Jugar, saltaIntro and inicioDB clear it.
 */
using UnityEngine;
using System;

[Serializable]
public class DespliegaPuntaje : MonoBehaviour
{
	public static bool vioMaximos;
}
