/*
 * Runs the page bridge and score posting against a local ScoreServer that holds users 7 and 8.
 * Each test builds a fresh server, points the game's requests at its Url and resets the player and
 * score statics, and Dispose shuts the server down. Page calls are read back from
 * Host.ExternalCalls, which Call formats as function(args).
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SiteTests : Stage, IDisposable
{
	readonly ScoreServer server = new ScoreServer(PuntajeDB.secretKey, 7, (7, "Ana"), (8, "Luis"));

	public SiteTests()
	{
		Levels.PointAt(server.Url);
		(inicioDB.id, inicioDB.nombreJugador, inicioDB.juegoEstado, inicioDB.puntajephp, PlaneBehaviour.score) = ("0", "", null, 0, 0);
		(PuntajeDB.leerIdentificadorJuego, PuntajeDB.puntajephpFinal, DespliegaPuntaje.vioMaximos) = (false, 0, false);
	}

	public void Dispose() => server.Dispose();

	static string Call(int i) => Host.ExternalCalls[i].function + "(" + string.Join(",", Host.ExternalCalls[i].args) + ")";

	[Fact]
	public void PageGivesThePlayerAndAScoreIsReported()
	{
		// The page answers by sending id "12" and name "Luis" to the object named in args[0],
		// using the message names given in args[2] and args[3].
		Host.Page = (function, args) =>
		{
			Find((string)args[0]).SendMessage((string)args[2], "12");
			Find((string)args[0]).SendMessage((string)args[3], "Luis");
		};
		Make("datosDB", typeof(inicioDB));
		Frames(1);
		Assert.Equal("GetInitialInfo(datosDB,SetSave,SetID,SetUser)", Call(0));
		Assert.Equal(("12", "Luis", 12), (inicioDB.id, inicioDB.nombreJugador, (int)inicioDB.uidphp));
		Host.Reset();
		PlaneBehaviour.score = 300;
		Make<PuntajeDB>("puntajeDB");
		Frames(1);
		Host.Reset();
		Make("datosDB", typeof(inicioDB));
		Frames(1);
		// With the id set to 12 and a score of 300, the four calls come in this order.
		Assert.Equal(new[] { "GetInitialInfo(datosDB,SetSave,SetID,SetUser)", "SaveInfo(300puntos)", "SceneChanged(12,2,1)", "GameEnded(4,12,300,1,1)" },
			Enumerable.Range(0, 4).Select(Call));
	}

	[Fact]
	public void PlayerDataComesFromTheSiteWithAndWithoutARound()
	{
		var datos = Make("datosDB", typeof(inicioDB));
		// Over six frames the request fetches user 7, Ana, with no round state. After a 450 score
		// and its maximum are posted, it also returns game 1, rooms 1, state 2 and score 450.
		datos.SendMessage("GetUsuarioDrupal");
		Frames(6);
		Assert.Equal((7, "Ana", null, 0), ((int)inicioDB.uidphp, inicioDB.nombreJugador, inicioDB.juegoEstado, inicioDB.puntajephp));
		var puntaje = Make<PuntajeDB>("puntajeDB");
		puntaje.StartCoroutine(puntaje.postScore(2, 7, 9, 450, 1, 1));
		puntaje.StartCoroutine(puntaje.postScoreMax(7, 1, 450, 1));
		inicioDB.nombreJugador = "";
		datos.SendMessage("GetUsuarioDrupal");
		Frames(6);
		Assert.Equal(("Ana", 1, 1, 450, 2, 450), (inicioDB.nombreJugador, (int)inicioDB.identificadorJuego, (int)inicioDB.salasAbiertas,
			inicioDB.juegoPuntajeUsuario, (int)inicioDB.juegoEstado, inicioDB.puntajephp));
	}

	[Fact]
	public void ScoreReportPostsFirstNewBestAndLowerRounds()
	{
		inicioDB.uidphp = 7;
		PlaneBehaviour.score = 500;
		var puntaje = Make<PuntajeDB>("puntajeDB");
		Frames(1);
		// The first report of 500 makes three page calls.
		Assert.Equal(new[] { "SaveInfo(7,500puntos)", "SceneChanged(7,2,1)", "GameEnded(7,4,500,1,1)" }, Enumerable.Range(0, 3).Select(Call));
		// With estado 3, reports of 500, 800 and 600 post ops 1, 2 and 3, and the best stays 800.
		PuntajeDB.estado = 3;
		foreach (var score in new[] { 500, 800, 600 })
		{
			PlaneBehaviour.score = score;
			puntaje.StartCoroutine(puntaje.Puntaje());
			Frames(2);
		}
		Assert.Equal(new[] { (500, 1), (800, 2), (600, 3) }, server.Rounds.Select(r => (r.Score, r.Op)));
		Assert.Equal(800, server.Best(7, 1));
		Assert.Equal(800, PuntajeDB.puntajephpFinal);
		puntaje.StartCoroutine(puntaje.funcionIdentificadorJuego(7));
		Frames(2);
		Assert.Equal("3", PuntajeDB.pasoJuego);
	}

	[Fact]
	public void FailedPostsArePrintedAndTheGameGoesOn()
	{
		inicioDB.uidphp = 7;
		var puntaje = Make<PuntajeDB>("puntajeDB");
		// A wrong key gets a 403 from the server, logged twice for one report, with nothing
		// stored. The key is put back even if stepping throws.
		PuntajeDB.secretKey = "otra";
		try
		{
			puntaje.StartCoroutine(puntaje.Puntaje());
			Frames(2);
		}
		finally { PuntajeDB.secretKey = "mySecretKey"; }
		Assert.Empty(server.Rounds);
		Assert.Null(server.Best(7, 1));
		Assert.Equal(2, Host.Logged.Count(l => l.StartsWith("There was an error posting the high score: 403")));
		// With the server gone, the error count rises to 4 and a refused connection is logged.
		server.Dispose();
		puntaje.StartCoroutine(puntaje.Puntaje());
		Frames(3);
		Assert.Equal(4, Host.Logged.Count(l => l.StartsWith("There was an error posting the high score")));
		Assert.Contains(Host.Logged, l => l.StartsWith("Connection refused"));
	}
}
