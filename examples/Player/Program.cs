// The start: plays the host's part of the Unity web player and its web page, and runs the game from
// its first level to the results against the score service stand-in. Every figure printed comes
// from the scripts.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		using var server = new ScoreServer(PuntajeDB.secretKey, 7, (7, "Ana"));
		Levels.PointAt(server.Url);
		Host.Log = TextWriter.Null;
		Host.Levels.AddRange(Levels.Order);
		Host.Page = (function, args) =>
		{
			if (function != "GetInitialInfo") return;
			var datos = GameObject.Find((string)args[0]);
			datos.SendMessage((string)args[2], "7");
			datos.SendMessage((string)args[3], "Ana");
		};
		Round round = null;
		Host.LevelLoaded = level =>
		{
			Console.WriteLine("Nivel: " + level);
			round = Levels.Build(level);
		};
		Host.StreamProgress["Cibers_Scene"] = 0;
		Application.LoadLevel(0);
		Host.Frame(0);
		var mission = "";
		for (var frame = 0; frame < 20000; frame++)
		{
			var level = Application.loadedLevelName;
			Host.StreamProgress["Cibers_Scene"] = Math.Min(1, frame / 60f);
			if (level == "Inicio" && Time.timeSinceLevelLoad > 1)
				GameObject.Find("Basico").SendMessage("OnMouseUp");
			if (round != null)
				Play(round, frame);
			Host.Frame(1 / 30f);
			if (MainControl.muestraMision != mission && round != null)
			{
				if (mission != "") Console.WriteLine(GameObject.Find("scoreP").guiText.text);
				mission = MainControl.muestraMision;
				Console.WriteLine("Mision:" + mission);
			}
			if (level == "Final")
			{
				GameObject.Find("puntajeDB").SendMessage("Puntaje");
				Host.Frame(1 / 30f);
				Host.Frame(1 / 30f);
				foreach (var box in Host.Drawn.Where(d => d.kind == "Window" || d.kind == "Box"))
					Console.WriteLine(box.text);
				Console.WriteLine("Mejor puntaje de Ana: " + server.Best(7, PuntajeDB.idgame));
				return 0;
			}
		}
		return 1;
	}

	/// <summary>The player fires now and then and flies into the right planet; the host reports the contact.</summary>
	static void Play(Round round, int frame)
	{
		round.Follow();
		if (frame % 45 == 0) Host.PressButton("Jump");
		var planet = round.RightPlanet;
		if (planet == null) return;
		var ship = round.ship.transform;
		ship.position = new Vector3(planet.transform.position.x, planet.transform.position.y, ship.position.z);
		if (Math.Abs(ship.position.z - planet.transform.position.z) < 3)
			planet.SendMessage("OnTriggerEnter", round.ship.GetComponent<Collider>());
	}
}
