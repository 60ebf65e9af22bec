// The host's part of the scenes: builds the objects that each level's scripts look up, with blank
// placeholder art, and sets the public fields that a scene would set. There are no scene files.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Level names in build order, indexed by position: Program copies them into Host.Levels, so
	/// LoadLevel(0) opens "Preload", and each loaded name reaches Build through Host.LevelLoaded.
	/// </summary>
	public static readonly string[] Order = { "Preload", "Inicio", "Conteo", "Cibers_Scene", "gameOver", "gameOk", "sinCombustible", "Final" };

	/// <summary>Points the scripts' score service addresses at the given one, such as the stand-in's.</summary>
	public static void PointAt(string url)
	{
		foreach (var type in new[] { typeof(inicioDB), typeof(PuntajeDB) })
			foreach (var field in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(f => f.FieldType == typeof(string) && ("" + f.GetValue(null)).StartsWith("http://")))
				field.SetValue(null, Regex.Replace((string)field.GetValue(null), "^http://[^/]+", url));
	}

	/// <summary>
	/// Each call gives a new 64 by 32 texture, so fields filled from separate calls hold separate
	/// objects.
	/// </summary>
	public static Texture2D Blank() => new Texture2D(64, 32);

	/// <summary>
	/// The stub GameObject constructor puts the object in the scene with its Transform first. The
	/// listed components follow in the given order, so the first one of a base type is the one
	/// GetComponent returns.
	/// </summary>
	public static GameObject Make(string name, params Type[] components)
	{
		var go = new GameObject(name);
		foreach (var type in components)
			go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// The object is built in the scene and then taken out by Host.Prefab, so Find, FindWithTag,
	/// Host.Objects and the frame loop never see it. Instantiate later copies its tag and
	/// components into a live object.
	/// </summary>
	public static GameObject Prefab(string name, string tag, params Type[] components)
	{
		var go = Host.Prefab(Make(name, components));
		go.tag = tag;
		return go;
	}

	/// <summary>Builds the named level; returns the round for "Cibers_Scene", else null.</summary>
	public static Round Build(string level)
	{
		// Runs from Host.LevelLoaded after the scene has been cleared, so each case rebuilds every
		// object that the level's scripts find by name. A name with no case builds nothing and
		// returns null.
		switch (level)
		{
			case "Preload":
				Make("Porcentaje", typeof(GUIText));
				Make("Adivinanza", typeof(GUIText));
				Make("preload", typeof(PreloadScene));
				break;
			case "Inicio":
				Make("datosDB", typeof(inicioDB));
				// Both buttons lead to the countdown level.
				Make("Basico", typeof(GUITexture), typeof(Basico)).GetComponent<Basico>().scene = "Conteo";
				Make("Avanzado", typeof(GUITexture), typeof(Avanzado)).GetComponent<Avanzado>().scene = "Conteo";
				break;
			case "Conteo":
				Make("conteo", typeof(Conteo));
				break;
			case "Cibers_Scene":
				// The Round constructor builds every object of the main level, and the round is
				// returned so the host can steer the ship.
				return new Round();
			// The three ending levels share one object carrying gmOver.
			case "gameOver": case "gameOk": case "sinCombustible":
				Make("fin", typeof(gmOver));
				break;
			case "Final":
				var final = Make("final", typeof(FinalScore), typeof(Menu)).GetComponent<FinalScore>();
				// Six trophy textures, trofeo1 to trofeo6, start hidden; FinalScore.WindowFunction
				// shows the first ComboPlaneta of them.
				final.trofeos = Enumerable.Range(1, 6).Select(i => Make("trofeo" + i, typeof(GUITexture)).guiTexture).ToArray();
				foreach (var t in final.trofeos) t.enabled = false;
				Make("puntajeDB", typeof(PuntajeDB));
				break;
		}
		return null;
	}
}

/// <summary>The main level: MainControl with its prefabs, the ship, the HUD and the named objects.</summary>
public class Round
{
	public readonly MainControl main;
	public readonly GameObject ship, spawnPoint, fireBall;
	public readonly GameObject[] enemies, boxes;
	public readonly PlaySound sound;
	public readonly TimerControl timer;

	/// <summary>
	/// Parallel to enemySounds by index and to the markers explosionMalo1 to explosionMalo5. Enemy
	/// malo(i+1) gets enemyTags[i], and Follow moves explosionMalo(i+1) onto the newest object with
	/// that tag.
	/// </summary>
	static readonly string[] enemyTags = { "aminowuana", "cuboEnojado", "minaGira", "planchaHos", "sombreroGira" };
	/// <summary>
	/// The sound component added to each enemy, in the same order as enemyTags.
	/// </summary>
	static readonly Type[] enemySounds = { typeof(aminoguanoBehaviour), typeof(SonidoCubo), typeof(SonidoMina), typeof(SonidoPugilista), typeof(SonidoReptil) };

	public Round()
	{
		// All five enemies share one explosion prefab. Its Transform is passed, and Instantiate of
		// a component returns the matching component of the copy.
		var explosion = Levels.Prefab("explosion", "Untagged", typeof(OverTimeKillMe)).transform;
		fireBall = Levels.Prefab("fireBall", "fireBall", typeof(Rigidbody), typeof(ProjectileBehavior));
		enemies = enemyTags.Select((tag, i) => Levels.Prefab("malo" + (i + 1), tag, typeof(badboysbehaviour), typeof(OverTimeKillMadness), enemySounds[i])).ToArray();
		foreach (var e in enemies) e.GetComponent<badboysbehaviour>().bullitPrefab = explosion;

		main = Levels.Make("MainControl", typeof(MainControl), typeof(AudioSource)).GetComponent<MainControl>();
		main.cadenaUno = "   Toma la fraccion:";
		main.prefabPersonajesMalos = enemies;
		// Integer planets named "1" to "8".
		main.prefabPlanetInt = Enumerable.Range(1, 8).Select(n => Levels.Prefab("" + n, "planetaElimina", typeof(PlanetaEntero), typeof(PlanetControl))).ToArray();
		// Range(2, 8) yields denominators 2 to 9, so the fraction planets are named "1/2" to
		// "1/9".
		main.prefabPlanetFrac = Enumerable.Range(2, 8).Select(d => Levels.Prefab("1/" + d, "planetaElimina", typeof(PlanetaFraccion), typeof(PlanetControl))).ToArray();
		var meteor = Levels.Prefab("asteroide", "asteroide", typeof(AsteroidControl), typeof(OverTimeKillAsteroid));
		// The asteroid's explosion is instantiated at the "meteore" marker, which Follow keeps on
		// the newest asteroid.
		meteor.GetComponent<AsteroidControl>().bullitPrefab = Levels.Prefab("explosionAsteroide", "Untagged", typeof(OverTimeAsteroid)).transform;
		main.prefabMeteor = new[] { meteor };
		main.prefabNaveDorada = Levels.Prefab("naveDorada", "naveDorada", typeof(GoldPlaneControl));
		main.prefabTimer = Levels.Prefab("reloj", "reloj", typeof(TimeAdded));

		// The ship is named and tagged "nave", the tag that AsteroidControl and GoldPlaneControl
		// test on contact. It starts at (-20, 10, 0), turned 180 degrees about y.
		ship = Levels.Make("nave", typeof(PlaneBehaviour), typeof(CharacterController));
		ship.tag = "nave";
		ship.transform.position = new Vector3(-20, 10, 0);
		ship.transform.eulerAngles = new Vector3(0, 180, 0);
		ship.GetComponent<PlaneBehaviour>().bullitPrefab = fireBall.transform;
		// An empty object that Follow keeps on the ship.
		spawnPoint = Levels.Make("spawnPoint");
		Levels.Make("camara", typeof(SmoothFollow)).GetComponent<SmoothFollow>().target = ship.transform;

		foreach (var name in new[] { "textMessages", "scoreP" })
			Levels.Make(name, typeof(GUIText));
		Levels.Make("messages", typeof(GUITexture));
		var hud = Levels.Make("hud", typeof(GUITexture), typeof(FuelControl)).GetComponent<FuelControl>();
		// One blank texture serves all six fuel levels, so the texture shown cannot tell
		// FuelControl's levels apart. The same holds for health and combo below.
		hud.fuel0 = hud.fuel1 = hud.fuel2 = hud.fuel3 = hud.fuel4 = hud.fuel5 = Levels.Blank();
		var health = Levels.Make("vidas", typeof(GUITexture), typeof(HealthControl)).GetComponent<HealthControl>();
		health.health0 = health.health1 = health.health2 = health.health3 = health.health4 = Levels.Blank();
		var combo = Levels.Make("combo", typeof(GUITexture), typeof(CmboControl)).GetComponent<CmboControl>();
		combo.cmboPlaneta0 = combo.cmboPlaneta1 = combo.cmboPlaneta2 = combo.cmboPlaneta3 = combo.cmboPlaneta4 = combo.cmboPlaneta5 = combo.cmboPlaneta6 = Levels.Blank();
		// Eight textures for CMBOAster values 0 to 7: CmboAsteroid indexes the array by that count
		// and resets the count at 7.
		Levels.Make("comboAsteroide", typeof(GUITexture), typeof(CmboAsteroid)).GetComponent<CmboAsteroid>().cmboAsteroid = Enumerable.Range(0, 8).Select(_ => Levels.Blank()).ToArray();
		timer = Levels.Make("timer", typeof(TimerControl)).GetComponent<TimerControl>();
		(timer.clockBG, timer.clockFG, timer.sinTiempo_1, timer.sinTiempo_2) = (Levels.Blank(), Levels.Blank(), Levels.Blank(), Levels.Blank());
		timer.style = new GUIStyle();
		sound = Levels.Make("sonidos", typeof(PlaySound), typeof(AudioSource)).GetComponent<PlaySound>();
		// 57 named clips, cue0 to cue56. The highest sonidoNumero that the shown scripts set is
		// 56, the last index here.
		sound.tocaSonidoDe = Enumerable.Range(0, 57).Select(i => new AudioClip { name = "cue" + i }).ToArray();

		// Empty markers. "meteore" and the explosionMalo markers are moved by Follow, and
		// BinBoxBehaviour.generaMaloso spawns enemies at the four spawn points, which it finds by
		// name.
		foreach (var name in new[] { "meteore", "explosionMalo1", "explosionMalo2", "explosionMalo3", "explosionMalo4", "explosionMalo5", "spawnUno", "spawnDos", "spawnTres", "spawnCuatro" })
			Levels.Make(name);
		Levels.Make("TunelDentro01", typeof(RotateTunDent01));
		Levels.Make("TunelDentro02", typeof(RotateTunDent02));
		// Pause overlays start hidden; HideCursorScript shows imagenFondo and the two buttons
		// while escape is held.
		foreach (var name in new[] { "imagenFondo", "pausePantalla" })
			Levels.Make(name, typeof(GUITexture)).guiTexture.enabled = false;
		Levels.Make("btnPausaJugar", typeof(GUITexture), typeof(pausaJugar)).guiTexture.enabled = false;
		Levels.Make("btnPausaInstrucc", typeof(GUITexture), typeof(pausaInstrucciones)).guiTexture.enabled = false;
		// PauseMenuScript is looked up by its type name, which the stub GetComponent(string)
		// matches, and it starts disabled.
		var pause = Levels.Make("pausa", typeof(HideCursorScript), typeof(UpdateScript), typeof(PauseMenuScript));
		((Behaviour)pause.GetComponent("PauseMenuScript")).enabled = false;

		Levels.Make("Cuadrilatero", typeof(instantiateBinbox));
		// The boss prefab carries Animation and AudioSource because BinBoxBehaviour cross-fades
		// clips and mutes its audio. The CharacterController is added by hand because
		// RequireComponent adds nothing in the stub.
		var boss = Levels.Prefab("BinBox", "binBox", typeof(BinBoxBehaviour), typeof(Animation), typeof(AudioSource), typeof(CharacterController));
		// With a single spawn prefab, generaMaloso's Random.Range(0, 1) always picks maloJefe,
		// which is tagged like the cuboEnojado enemy.
		boss.GetComponent<BinBoxBehaviour>().prefabPersonajesMalos = new[] { Levels.Prefab("maloJefe", "cuboEnojado", typeof(OverTimeKillMe2)) };
		var bigBoss = Levels.Make("bigBoss", typeof(instantiateBinbox));
		var binbox = bigBoss.GetComponent<instantiateBinbox>();
		binbox.engendraBigBoss = boss.transform;
		binbox.mueveNaveOrion = ship.transform;
		boxes = new[] { typeof(ValorNulo), typeof(ValorUnTercio), typeof(ValorDosTercios) }
			.Select((type, i) => Levels.Make("caja" + i, typeof(aquilesRotation), typeof(Renderer), type)).ToArray();
	}

	/// <summary>Moves the spawn point with the ship, and each explosion marker onto the live enemy or
	/// asteroid of its tag (the newest, furthest ahead), as their parents would in the scene.</summary>
	public void Follow()
	{
		// Program.Play calls this before each Host.Frame, so the scripts running in that frame see
		// the markers where the ship and the newest enemies are.
		spawnPoint.transform.position = ship.transform.position;
		for (var i = 0; i < enemyTags.Length; i++)
			Ride("explosionMalo" + (i + 1), enemyTags[i]);
		Ride("meteore", "asteroide");
	}

	static void Ride(string marker, string tag)
	{
		// Host.Objects keeps creation order and holds no prefabs, so the last match is the newest
		// live copy. If there is none, the marker stays where it is.
		var on = Host.Objects.LastOrDefault(o => o.tag == tag);
		if (on != null)
			GameObject.Find(marker).transform.position = on.transform.position;
	}

	/// <summary>The planets ahead of the ship.</summary>
	public GameObject[] Planets => Host.Objects.Where(p => p.tag == "planetaElimina" && p.transform.position.z < ship.transform.position.z).ToArray();

	/// <summary>The planet ahead that matches the mission: its kind's guardaValor is true.</summary>
	public GameObject RightPlanet => Planets.FirstOrDefault(p => p.GetComponent<PlanetaEntero>() ? PlanetaEntero.VALOR : PlanetaFraccion.VALOR);
}
