/*
 * Drives level rounds frame by frame through Step and checks the game's static state after each
 * stretch: missions and planets, timed spawns of the golden ship, clock and boss, ship controls,
 * scoring, combos, fuel, pickups, end-of-round scene changes and the HUD. Every test starts from
 * Level, which sets MainControl.NIVEL before building a Round, then steps at least one frame so
 * the round's start-up code runs before anything is checked. Because the game keeps its state in
 * static fields, tests write those fields directly to reach a case quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Stage
{
	[Fact]
	public void MissionPlacesTheRightPlanetAnEnemyAndAnAsteroidThenANewOneOncePassed()
	{
		// The score is set to 99 first, so the check after the first frame shows that starting the
		// round resets it to 0.
		PlaneBehaviour.score = 99;
		var r = Level(1);
		Step(r, 1);
		Assert.Equal(0, PlaneBehaviour.score);
		var mission = MainControl.muestraMision;
		// The mission text starts with three spaces and asks for either an integer from 1 to 8 or
		// a fraction from 1/2 to 1/9.
		Assert.Matches("^   (Toma un Entero: [1-8]|Toma la fraccion: 1/[2-9])$", mission);
		Assert.Equal(mission, Find("textMessages").guiText.text);
		Assert.Equal(2, r.Planets.Length);
		// Clone names carry "(Clone)", which is stripped so the right planet's name can be matched
		// against the mission's last word.
		Assert.EndsWith(" " + r.RightPlanet.name.Replace("(Clone)", ""), mission);
		Assert.Contains(Host.Objects, o => o.GetComponent<badboysbehaviour>());
		Assert.Contains(Host.Objects, o => o.name == "asteroide(Clone)");
		var far = MainControl.posicionPlanetaLejano;
		// At 1/30 s per frame, 300 frames are 10 s. This carries the ship more than 90 units past
		// the old far planet toward negative z, and a new far-planet position is set.
		Step(r, 300);
		Assert.NotEqual(far, MainControl.posicionPlanetaLejano);
		Assert.True(r.ship.transform.position.z < far - 90);
		Assert.Equal(2, r.Planets.Length);
	}

	[Fact]
	public void GoldenShipAtHalfTimeClockAfterAComboAndBossOnceTheClockIsTaken()
	{
		var r = Level(1);
		Step(r, 1);
		// The first frame plus 118 half-second frames is about 59 s with no golden ship. Three
		// more frames reach about 60.5 s, and by then it has appeared.
		Step(r, 118, 0.5f);
		Assert.Null(Find("naveDorada(Clone)"));
		Step(r, 3, 0.5f);
		Assert.NotNull(Find("naveDorada(Clone)"));
		Assert.Null(Find("reloj(Clone)"));
		// With CMBO at 1, 82 more half-second frames (41 s) bring a clock, which is then collected
		// through OnTriggerStay.
		CmboControl.CMBO = 1;
		Step(r, 82, 0.5f);
		var clock = Find("reloj(Clone)");
		Touch(clock, r.ship, "OnTriggerStay");
		Assert.True(TimerControl.tomoReloj);
		Assert.Equal(185, TimerControl.startTime);
		// A further 82.5 s turns the boss on in both components, raises startTime from 185 to 1385
		// and mutes the main audio, while the level stays 1.
		Step(r, 165, 0.5f);
		Assert.True(instantiateBinbox.bigBossEnabled);
		Assert.True(MueveNave.BigBossEnabled);
		Assert.Equal(1385, TimerControl.startTime);
		Assert.True(r.main.audio.mute);
		Assert.Equal(1, MainControl.NIVEL);
	}

	[Fact]
	public void AdvancedLevelGoesToTheBossAtOnceAndTimeUpQuitsToGameOver()
	{
		// Level 0 goes straight to the boss. It shows no mission and hides the message texture.
		var r = Level(0);
		Step(r, 1);
		Assert.True(MueveNave.BigBossEnabled && instantiateBinbox.bigBossEnabled);
		Assert.False(Find("messages").guiTexture.enabled);
		Assert.Equal("", MainControl.muestraMision);
		r = Level(1);
		// 245 half-second frames (122.5 s) at level 1 run the clock out. This clears the boss
		// flag, calls Quit and loads gameOver.
		Step(r, 245, 0.5f);
		Assert.False(instantiateBinbox.bigBossEnabled);
		Assert.True(Host.QuitCalled);
		Assert.Equal("gameOver", Application.loadedLevelName);
	}

	[Fact]
	public void ShipTurnsClimbsFiresIsClampedAndShowsTheScore()
	{
		var r = Level(1);
		var ship = r.ship.transform;
		Step(r, 1);
		var z = ship.position.z;
		// One second of full right input turns the yaw to 225 degrees.
		Host.SetAxis("Horizontal", 1);
		Step(r, 30);
		Assert.Equal(225, ship.eulerAngles.y, 1);
		Host.SetAxis("Horizontal", 0);
		Host.SetAxis("Vertical", -1);
		// Held pitch input saturates at 40 to 41 degrees one way and 319 to 320 the other. After
		// 100 neutral frames the pitch is back at 0.
		Step(r, 300);
		Assert.InRange(ship.eulerAngles.x, 40, 41);
		Host.SetAxis("Vertical", 1);
		Step(r, 300);
		Assert.InRange(ship.eulerAngles.x, 319, 320);
		Host.SetAxis("Vertical", 0);
		Step(r, 100);
		Assert.Equal(0, ship.eulerAngles.x, 1);
		Assert.True(ship.position.z < z);
		ship.eulerAngles = new Vector3(0, 180, 0);
		ship.position = new Vector3(0, 100, z);
		// A ship placed at (0, 100) ends one frame later at x -10 and y 25.
		Step(r, 1);
		Assert.Equal((-10f, 25f), (ship.position.x, ship.position.y));
		// Jump fires a ball at the spawn point's z with a force of magnitude 15000. The near-zero
		// cross product shows that force is parallel to the ship's forward.
		Host.PressButton("Jump");
		Step(r, 1);
		var bullet = Find("fireBall(Clone)");
		Assert.Equal(r.spawnPoint.transform.position.z, bullet.transform.position.z, 1);
		Assert.Equal(15000, bullet.rigidbody.force.magnitude, 1);
		Assert.True(Vector3.Cross(bullet.rigidbody.force, ship.forward).magnitude < 1);
		PlaneBehaviour.score = 120;
		Step(r, 1);
		Assert.Equal(" PUNTOS : 120", Find("scoreP").guiText.text);
	}

	[Fact]
	public void PlanetsScoreCombosAndCostFuel()
	{
		var r = Level(1);
		Step(r, 1);
		var right = r.RightPlanet;
		var wrong = r.Planets.Single(p => p != right);
		// A planet combo counter of 4 makes this right-planet touch complete a combo. It gives 100
		// points, CMBO 1, speed 11 and sound 33.
		PlaneBehaviour.ComboPlaneta = 4;
		Touch(right, r.ship);
		Assert.Equal(100, PlaneBehaviour.score);
		Assert.Equal(1, CmboControl.CMBO);
		Assert.Equal(11, PlaneBehaviour.speed);
		Assert.Equal(33, PlaySound.sonidoNumero);
		Assert.False(MainControl.eligioPlaneta);
		// Each wrong touch takes one fuel, 4 then 3 then 2, and plays sound 32. The third plays 48
		// instead, and afterwards every combo counter is 0.
		for (var i = 1; i <= 3; i++)
		{
			Touch(wrong, r.ship);
			Assert.Equal(5 - i, FuelControl.FUEL);
			Assert.Equal(i == 3 ? 48 : 32, PlaySound.sonidoNumero);
		}
		Assert.Equal(0, PlaneBehaviour.ComboPlaneta + CmboControl.CMBO + PlanetControl.comboPlanetaRealizado);
		Assert.Equal((1, 3), (PlanetControl.aciertos, PlanetControl.errores));
		var bullet = Copy(r.fireBall);
		Hit(right, bullet);
		Step(r, 1);
		// Destroyed Unity objects compare false. So, one frame after a fireball hits the right
		// planet, both planets and the ball are gone.
		Assert.False(right || wrong || bullet);
	}

	[Fact]
	public void AsteroidsScoreCombosExplodeAndCostFuel()
	{
		var r = Level(1);
		Step(r, 1);
		var asteroid = Find("asteroide(Clone)");
		// The meteore marker is moved so the explosion's z of 3 shows the explosion is placed at
		// that marker.
		Find("meteore").transform.position = new Vector3(1, 2, 3);
		// A combo of 4 makes the fireball kill worth 30 points and count one asteroid combo.
		PlaneBehaviour.ComboAsteroide = 4;
		Hit(asteroid, Copy(r.fireBall));
		Assert.Equal(30, PlaneBehaviour.score);
		Assert.Equal((1, 1), (AsteroidControl.cuentaAsteroides, AsteroidControl.combosRealizadosAsteroide));
		Assert.Equal(3, Find("explosionAsteroide(Clone)").transform.position.z);
		// Touching the asteroid takes fuel from 5 to 4, clears its combo and plays sound 45.
		Touch(asteroid, r.ship);
		Assert.Equal((4, 0, 45), (FuelControl.FUEL, PlaneBehaviour.ComboAsteroide, PlaySound.sonidoNumero));
		Step(r, 1);
		Assert.False(asteroid);
	}

	[Fact]
	public void EnemiesDriftSlowTheShipDieToFireballsAndGoOnceBehind()
	{
		var r = Level(1);
		Step(r, 1);
		var enemy = Copy(r.enemies[1]);
		Step(r, 2);
		var placed = Host.Objects.First(o => o.GetComponent<OverTimeKillMadness>() && o != enemy);
		// The copy starts at z -50 and moves 1 unit along z in two frames.
		Assert.Equal(-49, enemy.transform.position.z);
		// Touching the enemy at speed 13 leaves 10 and takes one fuel. A second touch leaves 11.
		PlaneBehaviour.speed = 13;
		Touch(enemy, r.ship);
		Assert.Equal((10f, 4), (PlaneBehaviour.speed, FuelControl.FUEL));
		Touch(enemy, r.ship);
		Assert.Equal(11, PlaneBehaviour.speed);
		// The explosionMalo2 marker, moved to z -500, is where the kill explosion appears. The
		// kill is worth 50 points.
		Find("explosionMalo2").transform.position = new Vector3(0, 0, -500);
		Hit(enemy, Copy(r.fireBall));
		Assert.Equal(50, PlaneBehaviour.score);
		Assert.Equal(-500, Find("explosion(Clone)").transform.position.z);
		Step(r, 10);
		Assert.False(enemy);
		Assert.True(placed);
		// Putting the ship 10 units past an enemy the round placed itself removes that enemy
		// within two frames.
		r.ship.transform.position = placed.transform.position + new Vector3(0, 0, -10);
		Step(r, 2);
		Assert.False(placed);
		// The boss is hit by the ship, an enemy and a capsulePointTag object. Lives end at 1 and
		// the score rises from 50 to 55.
		var boss = Make("maloJefe", typeof(OverTimeKillMe2));
		Hit(boss, r.ship);
		Hit(boss, Copy(r.enemies[0]));
		Hit(boss, new GameObject("x") { tag = "capsulePointTag" });
		Assert.Equal((1, 55), (HealthControl.LIVES, PlaneBehaviour.score));
	}

	[Fact]
	public void PickupsAddALifeAndTime()
	{
		var r = Level(1);
		Step(r, 1);
		var gold = Copy(r.main.prefabNaveDorada);
		// The golden ship gives a third life with sound 43. The clock sets startTime to 185 with
		// sound 40, and both are removed next frame.
		Touch(gold, r.ship, "OnTriggerStay");
		Assert.Equal((3, 43), (HealthControl.LIVES, PlaySound.sonidoNumero));
		var clock = Copy(r.main.prefabTimer);
		Touch(clock, r.ship, "OnTriggerStay");
		Assert.Equal((185f, 40), (TimerControl.startTime, PlaySound.sonidoNumero));
		Step(r, 1);
		Assert.False(gold || clock);
	}

	[Theory]
	[InlineData(1, false, "gameOver")]
	[InlineData(0, false, "sinCombustible")]
	[InlineData(1, true, "gameOk")]
	public void FuelRefillsFromALifeAndTheClockEndsTheRoundByItsBranch(int lives, bool bossDone, string level)
	{
		var r = Level(1);
		Step(r, 1);
		// Empty fuel uses a life, leaving 1, and refills fuel to 5.
		FuelControl.FUEL = 0;
		Step(r, 1);
		Assert.Equal((1, 5), (HealthControl.LIVES, FuelControl.FUEL));
		// Lives 1 with a zero clock loads gameOver, or gameOk once the boss flag is set. Lives 0
		// with no fuel plays sound 36 and loads sinCombustible within 110 frames.
		HealthControl.LIVES = lives;
		FuelControl.FUEL = lives == 0 ? 0 : 3;
		BinBoxBehaviour.inhibeTerminaJuego = bossDone;
		if (lives == 1) TimerControl.startTime = 0;
		Step(r, 1);
		Assert.Equal(lives == 0, r.sound.audio.played.Contains(r.sound.tocaSonidoDe[36]));
		Step(r, 110);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsLivesCombosAndTheClockWarning()
	{
		var r = Level(1);
		Step(r, 1);
		HealthControl.LIVES = 4;
		CmboControl.CMBO = 3;
		// Five fireball kills of meteor copies, with 4 lives and CMBO 3, select the matching HUD
		// textures and end on sound 35.
		for (var i = 0; i < 5; i++)
			Hit(Copy(r.main.prefabMeteor[0]), Copy(r.fireBall));
		Step(r, 1);
		var health = Find("vidas").GetComponent<HealthControl>();
		Assert.Same(health.health4, health.guiTexture.texture);
		var combo = Find("combo").GetComponent<CmboControl>();
		Assert.Same(combo.cmboPlaneta3, combo.guiTexture.texture);
		var asteroid = Find("comboAsteroide").GetComponent<CmboAsteroid>();
		Assert.Same(asteroid.cmboAsteroid[1], asteroid.guiTexture.texture);
		Assert.Same(r.sound.tocaSonidoDe[35], r.sound.audio.played.Last());
		// Sixty frames later the asteroid combo strip is 110 pixels wide, and the clock background
		// is drawn without the low-time warning.
		Step(r, 60);
		Assert.Equal(110, asteroid.guiTexture.pixelInset.width);
		Assert.Contains(Host.Drawn, d => d.image == r.timer.clockBG);
		Assert.DoesNotContain(Host.Drawn, d => d.image == r.timer.sinTiempo_1);
		// A startTime of 20 with the warning counter at 0 shows the first warning image. 200
		// frames later it shows the second.
		TimerControl.startTime = 20;
		TimerControl.contadorAviso = 0;
		Step(r, 1);
		Assert.Contains(Host.Drawn, d => d.image == r.timer.sinTiempo_1);
		Step(r, 200);
		Assert.Contains(Host.Drawn, d => d.image == r.timer.sinTiempo_2);
	}
}
