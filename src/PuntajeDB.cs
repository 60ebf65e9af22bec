/*
 * Reports the finished plane game's result to the hosting page and to the score server. Start
 * sends the score to page JavaScript through Application.ExternalCall, using the user id held in
 * inicioDB.uidphp. Puntaje picks an op code of 1, 2 or 3 by comparing PlaneBehaviour.score with a
 * stored maximum, then starts postScore and postScoreMax as form posts. The stored maximum comes
 * from inicioDB.puntajephp at first and from GetMaxPuntajeFinal later, with the static
 * leerIdentificadorJuego switching between the two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PuntajeDB : MonoBehaviour
{
	/// <summary>
	/// Code of the last branch taken in Puntaje (1, 2 or 3), sent to both post coroutines as
	/// myform_iOp.
	/// </summary>
	public static int op;

	//Identificador del juego al que esta asociado el puntaje, se obtiene de la tabla de la base de datos de juegos
	public static int idgame;

	/// <summary>
	/// Sent unchanged as myform_iEstado by postScore; nothing in this class assigns it.
	/// </summary>
	public static int estado;

	/// <summary>
	/// Counts Puntaje calls, incremented once at the start of each.
	/// </summary>
	public static int numeroJuegos;

	/// <summary>
	/// Sent as myform_shash in both post forms exactly as stored; no hash is computed from it.
	/// </summary>
	public static string secretKey = "mySecretKey";

	//Funcion para enviar la puntuacion del usuario en curso
	public static string addScoreUrl = "http://games.example/unityjs/setScoreJuego01.php";

	//Funcion para enviar la puntuaicon maxima
	public static string addScoreMax = "http://games.example/unityjs/setScoreMaximo01.php";

	//Funcion para obtener las mejores puntuaciones
	public static string highscoreUrl = "http://games.example/unity/getScoreJuego01.php";
	//Funcion para obtener la variable pasoJuego
	public static string idJuegoUrl = "http://games.example/unity/getIdJuego01.php";

	/// <summary>
	/// Set by funcionIdentificadorJuego to the first comma field of the reply's first line.
	/// </summary>
	public static object pasoJuego;
	//Identificador que indica la primera vez que ingreso el alumno al juego
	public static object identificadorJuego;
	public static object identificadorUsuario;
	/// <summary>
	/// False until Puntaje first posts; once true, later Puntaje calls fetch the maximum from the
	/// server instead of reusing inicioDB.puntajephp.
	/// </summary>
	public static bool leerIdentificadorJuego;
	//Variable que obtiene la puntuacion maxima que tiene el alumno en ese juego
	public static string UrlMaxPuntuacionFinal = "http://games.example/unity/getPuntuacionMaxima.php?";
	/// <summary>
	/// Latest maximum known here: parsed by GetMaxPuntajeFinal, or set to the posted score on an op
	/// 1 post.
	/// </summary>
	public static int puntajephpFinal;
	public static string saved;

	public virtual void Update()
	{
	}

	public static object NIVEL;

	public virtual void Start()
	{
		// Score and suffix are joined with no space, so a score of 120 gives "120puntos".
		saved = PlaneBehaviour.score + "puntos";
		Debug.Log("saved : " + saved);
		SetSave(saved);
		// Sends the uid, 2 and 1 to the page's SceneChanged.
		SceneChanged(1);
		GameEnded(PlaneBehaviour.score);
		// Assigned after the calls above, which don't read it; Puntaje passes it to postScoreMax.
		idgame = 1;
	}

	public virtual void SetSave(string saved)
	{
		Application.ExternalCall("SaveInfo", inicioDB.uidphp, saved);
	}

	public virtual void SceneChanged(int nivel)
	{
		Application.ExternalCall("SceneChanged", inicioDB.uidphp, (nivel + 1), nivel);
	}

	public virtual void GameEnded(object puntajeNivel)
	{
		// The parameter is unused; the score sent is read from PlaneBehaviour.score at call time.
		Application.ExternalCall("GameEnded", inicioDB.uidphp, 4, PlaneBehaviour.score, 1, 1);
	}

	public virtual IEnumerator Puntaje()
	{
		bool entro = true;
		numeroJuegos = numeroJuegos + 1;
		int puntajeAMostrar;
		//Obtengo el puntaje maximo que tiene en ese juego con GetMaxPuntajeFinal()
		if (leerIdentificadorJuego == entro)
		{
			// Waits for the request to finish so puntajephpFinal is refreshed before it is read.
			yield return StartCoroutine(GetMaxPuntajeFinal(RuntimeServices.UnboxInt32(inicioDB.uidphp)));
			puntajeAMostrar = puntajephpFinal;
		}
		else
		{
			// Taken before any post has happened: uses the maximum that inicioDB.GetMaxPuntaje
			// loaded at startup.
			puntajeAMostrar = inicioDB.puntajephp;
			identificadorJuego = 0;
		}

		// Op 1 runs only before the first post and with a stored maximum of 0; e.g. max 0 and
		// score 50 posts op 1 and sets puntajephpFinal to 50. After that, leerIdentificadorJuego
		// is true, so a maximum of 0 falls through to the comparison below.
		if (puntajeAMostrar == 0 && leerIdentificadorJuego == false)
		{
			op = 1;
			leerIdentificadorJuego = true;
			StartCoroutine(postScore(
				estado,
				RuntimeServices.UnboxInt32(inicioDB.uidphp),
				PlanetControl.aciertos,
				PlaneBehaviour.score,
				PlanetControl.comboPlanetaRealizado,
				op
			));
			// Both posts are started without waiting, so they run concurrently and Puntaje ends
			// before either completes.
			StartCoroutine(postScoreMax(
				RuntimeServices.UnboxInt32(inicioDB.uidphp), idgame,
				PlaneBehaviour.score,
				op
			));
			puntajephpFinal = PlaneBehaviour.score;
		}
		else
		{
			// Op 2 when the score beats the maximum (80 against 50), op 3 otherwise, ties
			// included. When DespliegaPuntaje.vioMaximos is true, neither branch posts and
			// leerIdentificadorJuego keeps its value.
			if (puntajeAMostrar < PlaneBehaviour.score)
			{
				if (DespliegaPuntaje.vioMaximos == false)
				{
					op = 2;
					leerIdentificadorJuego = true;
					StartCoroutine(postScore(
						estado,
						RuntimeServices.UnboxInt32(inicioDB.uidphp),
						PlanetControl.aciertos,
						PlaneBehaviour.score,
						PlanetControl.comboPlanetaRealizado,
						op
					));
					StartCoroutine(postScoreMax(
						RuntimeServices.UnboxInt32(inicioDB.uidphp), idgame,
						PlaneBehaviour.score,
						op
					));
				}
			}
			else
			{
				if (DespliegaPuntaje.vioMaximos == false)
				{
					op = 3;
					leerIdentificadorJuego = true;
					StartCoroutine(postScore(
						estado,
						RuntimeServices.UnboxInt32(inicioDB.uidphp),
						PlanetControl.aciertos,
						PlaneBehaviour.score,
						PlanetControl.comboPlanetaRealizado,
						op
					));
					StartCoroutine(postScoreMax(
						RuntimeServices.UnboxInt32(inicioDB.uidphp), idgame,
						PlaneBehaviour.score,
						op
					));
				}
			}
		}
	}

	public virtual IEnumerator postScore(int estado, int uid, int acierto, int score, int trofeo, int op)
	{
		string hash = secretKey;
		WWWForm formB = new WWWForm();
		formB.AddField("myform_iEstado", estado);
		formB.AddField("myform_iUid", uid);
		formB.AddField("myform_iAcierto", acierto);
		formB.AddField("myform_iScore", score);
		formB.AddField("myform_iTrofeo", trofeo);
		formB.AddField("myform_shash", hash);
		formB.AddField("myform_iOp", op);
		// Yields until the POST completes; an error is only printed, and the request is disposed
		// either way.
		WWW hs_post = new WWW(addScoreUrl, formB);
		yield return hs_post;
		if (!String.IsNullOrEmpty(hs_post.error))
		{
			print("There was an error posting the high score: " + hs_post.error);
		}
		hs_post.Dispose();
	}

	public virtual IEnumerator postScoreMax(int uid, int idgame, int score, int op)
	{
		string hash = secretKey;
		WWWForm formMax = new WWWForm();
		formMax.AddField("myform_iUid", uid);
		formMax.AddField("myform_iGame", idgame);
		formMax.AddField("myform_iScore", score);
		formMax.AddField("myform_iOp", op);
		formMax.AddField("myform_shash", hash);

		// Same pattern as postScore, with the game id in place of estado, aciertos and trofeo.
		WWW hs_postMax = new WWW(addScoreMax, formMax);
		yield return hs_postMax;
		if (!String.IsNullOrEmpty(hs_postMax.error))
		{
			print("There was an error posting the high score: " + hs_postMax.error);
		}
		hs_postMax.Dispose();
	}

	public virtual IEnumerator funcionIdentificadorJuego(int uid)
	{
		Debug.Log("************funcion uid:" + uid);
		WWWForm formJu = new WWWForm();
		formJu.AddField("myform_iUid", uid);
		WWW hs_get = new WWW(idJuegoUrl, formJu);
		yield return hs_get;
		//Impresión de error en caso de que exista
		if (!String.IsNullOrEmpty(hs_get.error))
		{
			print("There was an error getting the high score: " + hs_get.error);
		}
		else
		{
			// Obtenemos las lineas por medio de un delimitador
			char returnChar = "\n"[0];
			char commaChar = ","[0];
			// Only the first field of the first line is kept, so a body "7,x\n" sets pasoJuego to
			// "7" and an empty body gives an empty string.
			string[] dataLines = hs_get.text.Split(returnChar);
			// Hacemos un  arreglo dinamico para trabajar
			ArrayList buildDataPairs = new ArrayList();
			for (int i = 0; i < dataLines.Length; i++)
			{
				string[] dataPair = dataLines[i].Split(commaChar);
				buildDataPairs.Add(dataPair);
			}
			// Creamos el arreglo con los datos obtenidos
			object[] dataPairs = buildDataPairs.ToArray();
			pasoJuego = ((string[])dataPairs[0])[0];
			Debug.Log("identificadorJuego:" + identificadorJuego);
		}
		hs_get.Dispose();
	}

	public virtual IEnumerator GetMaxPuntajeFinal(int sUsuario)
	{
		int idJuego = 1;
		// The game id is fixed at 1 here rather than taken from idgame; user 42 appends
		// "sUsuario=42&idJuego=1".
		string urlMaxPuntuacion = UrlMaxPuntuacionFinal + "sUsuario=" + sUsuario + "&idJuego=" + idJuego;
		WWW w = new WWW(urlMaxPuntuacion);
		yield return w;
		if (w.error != null)
		{
			print(w.error);
		}
		else
		{
			char returnChar = "\n"[0];
			char commaChar = ","[0];
			string[] dataLines = w.text.Split(returnChar);
			ArrayList buildDataPairs = new ArrayList();
			for (int i = 0; i < dataLines.Length; i++)
			{
				string[] dataPair = dataLines[i].Split(commaChar);

				buildDataPairs.Add(dataPair);
			}
			object[] dataPairs = buildDataPairs.ToArray();
			string ifPuntaje;
			// A body with no newline splits into one line and counts as no score, so "90" gives 0,
			// while "90\n" gives two lines and parses 90.
			if (dataPairs.Length == 1)
			{
				ifPuntaje = "0";
			}
			else
			{
				ifPuntaje = ((string[])dataPairs[0])[0];
			}
			puntajephpFinal = int.Parse(ifPuntaje);
		}
		w.Dispose();
	}
}
