/*
 * Each test drives a built level or a few scripts made on their own objects, a given number of
 * steps or frames, and then checks the scene, the static fields, the played audio, Time.timeScale
 * and what the GUI drew, as recorded in Host.Drawn. Some tests set static fields such as the score
 * or the GUI click before they run, so that the values checked at the end come only from the
 * frames that follow. The frame counts and time steps are chosen so that each assertion falls just
 * before or just after a timed change.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossAndScreenTests : Stage
{
	[Fact]
	public void BossSpawnsAndFiveFireballHitsEndItWithGameOk()
	{
		var r = Level(0);
		Step(r, 150);
		// After 150 steps the spawner on "Cuadrilatero" is off. Of the clips whose names parse to
		// a number above 50, from the fourth character on, only 51, 51 and 55 have played, in that
		// order. The tunnel pieces are gone, and the boss and the ship sit 80 units apart on z.
		Assert.False(Find("Cuadrilatero").GetComponent<instantiateBinbox>().enabled);
		Assert.Equal(new[] { 51, 51, 55 }, r.sound.audio.played.Select(c => int.Parse(c.name.Substring(3))).Where(n => n > 50));
		Assert.Null(Find("TunelDentro01") ?? Find("TunelDentro02"));
		var boss = Find("BinBox(Clone)");
		Assert.Equal(-9100, boss.transform.position.z);
		Assert.Equal(-9020, r.ship.transform.position.z);
		Assert.Equal(1, Time.timeScale);
		// The third box's rotation is kept here so that, 1605 steps later, the test can show that
		// the box has turned.
		var spin = r.boxes[2].transform.rotation;
		Step(r, 1605);
		Assert.NotNull(Find("maloJefe(Clone)"));
		Assert.StartsWith("BinBox_", boss.animation.crossFaded);
		Assert.NotEqual(spin, r.boxes[2].transform.rotation);
		// The score is cleared so that the 5000 checked later counts only what the hits and the
		// next 100 steps add.
		PlaneBehaviour.score = 0;
		for (var i = 0; i < 5; i++)
			Hit(r.boxes[i % 3], Copy(r.fireBall));
		Assert.False(r.boxes[0].renderer.enabled);
		Assert.True(BinBoxBehaviour.terminarJuego);
		Step(r, 100);
		Assert.True(r.boxes[0].renderer.enabled);
		Assert.False(r.boxes[1]);
		Assert.True(boss.audio.mute);
		Assert.Equal(5000, PlaneBehaviour.score);
		// QuitCalled is cleared before the last 350 steps, so the final check shows that the game
		// ends by loading "gameOk" and not by a Quit call in these steps.
		Host.QuitCalled = false;
		Step(r, 350);
		Assert.False(boss);
		Assert.Equal(("gameOk", false), (Application.loadedLevelName, Host.QuitCalled));
	}

	[Fact]
	public void EscapePausesAndTheButtonsResume()
	{
		var r = Level(1);
		Step(r, 1);
		// The key is held for one step and then released; the pause checks after the release show
		// that the pause stays on.
		Host.SetKey("escape", true);
		Step(r, 1);
		Host.SetKey("escape", false);
		var overlay = new[] { "imagenFondo", "btnPausaJugar", "btnPausaInstrucc" }.Select(n => Find(n).guiTexture).ToArray();
		Assert.Equal(0, Time.timeScale);
		Assert.All(overlay, t => Assert.True(t.enabled));
		var pause = Find("pausa");
		Assert.False(((Behaviour)pause.GetComponent("HideCursorScript")).enabled);
		// While timeScale is 0, five more steps must leave the ship's z unchanged.
		var z = r.ship.transform.position.z;
		Step(r, 5);
		Assert.Equal(z, r.ship.transform.position.z);
		Find("btnPausaInstrucc").SendMessage("OnMouseUp");
		// The instructions button keeps the game paused and sets sound cue 49.
		Assert.Equal((0f, 49), (Time.timeScale, PlaySound.sonidoNumero));
		Find("btnPausaJugar").SendMessage("OnMouseUp");
		Assert.Equal(1, Time.timeScale);
		Assert.All(overlay, t => Assert.False(t.enabled));

		// This second half puts the game back into pause by hand. A step draws the menu, and the
		// click lands 1 unit inside the drawn "Jugar" rect, since Rect.Contains counts the left
		// and top edges as inside. The next step acts on the click.
		Time.timeScale = 0;
		((Behaviour)pause.GetComponent("PauseMenuScript")).enabled = true;
		Step(r, 1);
		Host.Click(Drew("Jugar").rect.x + 1, Drew("Jugar").rect.y + 1);
		Step(r, 1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("pausePantalla").guiTexture.enabled);
		Assert.True(((Behaviour)pause.GetComponent("HideCursorScript")).enabled);
		Assert.False(((Behaviour)pause.GetComponent("PauseMenuScript")).enabled);
	}

	[Fact]
	public void ResultsWindowShowsTheRoundAndATrophyPerCombo()
	{
		(PlaneBehaviour.score, PlanetControl.aciertos, PlanetControl.errores) = (350, 7, 2);
		(AsteroidControl.cuentaAsteroides, PlanetControl.comboPlanetaRealizado, AsteroidControl.combosRealizadosAsteroide) = (3, 2, 1);
		// timeScale is set to 0 first, to show that the results screen puts it back to 1.
		Time.timeScale = 0;
		Levels.Build("Final");
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("RESULTADO", Host.Drawn.Single(d => d.kind == "Window").text);
		// The Box texts are joined in the order they were drawn, so this also fixes the layout
		// order of the results.
		Assert.Equal("PUNTOS 350 ACIERTOS 7 ERRORES 2 ASTEROIDES 3 COMBOS PLANETAS 2 COMBOS ASTEROIDES 1",
			string.Join(" ", Host.Drawn.Where(d => d.kind == "Box").Select(d => d.text)));
		// With these statics, trophies 1 and 2 show and trophy 3 does not.
		Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(i => Find("trofeo" + i).guiTexture.enabled));
	}

	[Fact]
	public void SoundCuesPlayThenFallBackAndDelayedCuesWait()
	{
		var sound = Make<PlaySound>("sonidos", typeof(AudioSource));
		// The test makes 57 clips, so every cue index from 0 to 56 that the scripts use exists.
		sound.tocaSonidoDe = Enumerable.Range(0, 57).Select(i => new AudioClip()).ToArray();
		Make("musica", typeof(Play), typeof(AudioSource));
		PlaySound.sonidoNumero = 5;
		Frames(2);
		// Two frames play cue 5 and then clip 44, which is the one played after it.
		Assert.Equal(new[] { sound.tocaSonidoDe[5], sound.tocaSonidoDe[44] }, sound.audio.played);
		Assert.Equal((true, 1), (Find("musica").audio.isPlaying, Find("musica").audio.starts));
		Host.Reset();
		Make("cubo", typeof(SonidoCubo));
		Frames(1);
		Assert.Equal(45, PlaySound.sonidoNumero);
		Make("mina", typeof(SonidoMina));
		Frames(1);
		Assert.Equal(47, PlaySound.sonidoNumero);
		Make("pugilista", typeof(SonidoPugilista));
		// The pugilist's cue has not changed after 3.6 s and changes to 46 by 3.8 s, so it fires
		// after more than 3.6 s and no later than 3.8 s.
		Frames(1, 1.2f);
		Frames(1, 2.4f);
		Assert.Equal(47, PlaySound.sonidoNumero);
		Frames(1, 0.2f);
		Assert.Equal(46, PlaySound.sonidoNumero);
		Make("reptil", typeof(SonidoReptil));
		Frames(4, 1);
		Assert.Equal(44, PlaySound.sonidoNumero);
	}

	[Fact]
	public void CameraFollowsBehindAndAboveLookingAtTheTarget()
	{
		var target = Make("nave");
		// A yaw of 90 turns forward (0, 0, 1) into (1, 0, 0), so "behind" is along −x.
		target.transform.eulerAngles = new Vector3(0, 90, 0);
		Make<SmoothFollow>("camara").target = target.transform;
		Frames(300);
		var camera = Find("camara").transform;
		// After 300 frames the camera has settled at (−10, 5, 0), checked to one decimal: 10
		// behind the target and 5 above it.
		Assert.Equal(-10, camera.position.x, 1);
		Assert.Equal(5, camera.position.y, 1);
		Assert.Equal(0, camera.position.z, 1);
		// (10, −5, 0) is the vector from the camera to the origin. A near-zero cross product means
		// the camera's forward is parallel to it.
		Assert.True(Vector3.Cross(camera.forward, new Vector3(10, -5, 0)).magnitude < 0.01f);
	}

	[Fact]
	public void SceneryTurnsTogglesTheMovieAndSelfRemovingObjectsGo()
	{
		MueveNave.BigBossEnabled = false;
		var tunnel = Make("t1", typeof(RotateTunDent01));
		var tunnel2 = Make("t2", typeof(RotateTunDent02));
		var movie = new MovieTexture();
		Make("pantalla", typeof(Renderer), typeof(at)).renderer.material.mainTexture = movie;
		var gone = new[] { typeof(OverTimeAsteroid), typeof(OverTimeKillMe), typeof(OverTimeKillAsteroid) }.Select(t => Make("x", t)).ToArray();
		var bullet = Make<ProjectileBehavior>("bala");
		Frames(2, 0.1f);
		// At 0.2 s all three self-removing objects still exist.
		Assert.True(gone.All(g => g));
		// Each OnMouseDown comes after a Jump press. The first turns the movie on and the second
		// turns it off.
		Host.PressButton("Jump");
		Find("pantalla").SendMessage("OnMouseDown");
		Assert.True(movie.isPlaying);
		Host.PressButton("Jump");
		Find("pantalla").SendMessage("OnMouseDown");
		Assert.False(movie.isPlaying);
		// The first object is gone at 0.3 s. At 0.6 s the second is gone and the third and the
		// bullet remain. The bullet is gone by 1.1 s.
		Frames(1, 0.1f);
		Assert.Equal((false, true), ((bool)gone[0], (bool)gone[1]));
		Frames(3, 0.1f);
		Assert.Equal((false, true), ((bool)gone[1], (bool)gone[2]));
		Assert.True(bullet.gameObject);
		Frames(5, 0.1f);
		Assert.False(bullet.gameObject);
		// After 11 frames of 0.1 s, which is 1.1 s, the tunnels read 99° and 349°. The second
		// reads 349° because eulerAngles lies in [0, 360), so 349° means −11°.
		Assert.Equal(99, tunnel.transform.eulerAngles.z, 1);
		Assert.Equal(349, tunnel2.transform.eulerAngles.z, 1);
		Frames(150, 0.1f);
		Assert.False(gone[2]);
	}
}
