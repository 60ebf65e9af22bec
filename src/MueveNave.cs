/*
 * Ship state for the boss stage shared by the scripts: whether the boss is on, whether the boss
 * game has ended and the units done; MainControl.InicioVariables resets them.
 */
using UnityEngine;
using System;

[Serializable]
public class MueveNave : MonoBehaviour
{
	public static bool BigBossEnabled;
	public static bool terminaJuego2;
	public static int unidadesRealizadas;
}
