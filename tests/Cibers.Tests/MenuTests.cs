/*
 * Each test makes the menu, preload and timed-load scripts on their own objects and runs them a
 * few frames, with a chosen frame time. It then checks the level requested through Application,
 * which shows in loadedLevelName, along with the GUI texts, the button textures and the static
 * fields. Clicks and stream progress are set on Host before the frames that read them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Stage
{
	[Fact]
	public void PreloadShowsProgressRiddleAndLoadsInicio()
	{
		var porcentaje = Make<GUIText>("Porcentaje");
		var adivinanza = Make<GUIText>("Adivinanza");
		Make("preload", typeof(PreloadScene));
		// GetStreamProgressForLevel reads Host.StreamProgress and gives 1 for a level that is not
		// listed. Setting 0.4 here holds the preload and shows "Cargando: 40%".
		Host.StreamProgress["Cibers_Scene"] = 0.4f;
		Frames(249);
		Assert.Equal("Cargando: 40%", porcentaje.text);
		Assert.Equal("", adivinanza.text);
		// The riddle is empty for 249 frames and starts with "¿" on frame 250. After 251 more
		// frames it starts with "¡".
		Frames(1);
		Assert.StartsWith("¿", adivinanza.text);
		Frames(251);
		Assert.StartsWith("¡", adivinanza.text);
		Host.StreamProgress["Cibers_Scene"] = 1;
		Frames(1);
		Assert.Equal("Inicio", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(30, "Conteo")]
	[InlineData(300, "controles")]
	[InlineData(500, "instrucciones")]
	public void StartScreenButtonsLoadTheirLevels(float x, string level)
	{
		Time.timeScale = 0;
		Make("menu", typeof(IniciarJuego));
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, Host.Drawn.Count(d => d.kind == "Button"));
		// All three buttons are clicked at y 400, so the x value alone picks the level: 30, 300 or
		// 500.
		Host.Click(x, 400);
		Frames(1);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(typeof(Buttons))]
	[InlineData(typeof(Controles))]
	[InlineData(typeof(Instrucciones))]
	[InlineData(typeof(Jugar))]
	[InlineData(typeof(Puntaje))]
	[InlineData(typeof(Regresar))]
	[InlineData(typeof(RegresarFinal))]
	[InlineData(typeof(btnMenu))]
	[InlineData(typeof(saltaIntro))]
	[InlineData(typeof(Basico))]
	[InlineData(typeof(Avanzado))]
	public void TextureButtonsSwapTexturesAndLoadTheirScene(Type type)
	{
		var go = Make("boton", typeof(GUITexture), type);
		var button = go.GetComponent(type);
		Texture2D normal = Levels.Blank(), click = Levels.Blank(), down = Levels.Blank();
		// These fields are set by reflection, so every type tested here must declare public fields
		// with exactly these names. Otherwise GetField returns null and the test throws.
		foreach (var (field, value) in new (string, object)[] { ("scene", "Juego"), ("normalTexture", normal), ("clickTexture", click), ("downTexture", down) })
			type.GetField(field).SetValue(button, value);
		DespliegaPuntaje.vioMaximos = true;
		MainControl.NIVEL = 5;
		Frames(1);
		// On its first frame every type except Jugar and saltaIntro clears vioMaximos.
		Assert.Equal(type != typeof(Jugar) && type != typeof(saltaIntro), DespliegaPuntaje.vioMaximos);
		go.SendMessage("OnMouseEnter");
		Assert.Same(click, go.guiTexture.texture);
		go.SendMessage("OnMouseDown");
		Assert.Same(down, go.guiTexture.texture);
		go.SendMessage("OnMouseExit");
		Assert.Same(normal, go.guiTexture.texture);
		go.SendMessage("OnMouseUp");
		Frames(1);
		Assert.Equal("Juego", Application.loadedLevelName);
		// NIVEL ends at 1 for Basico and at 0 for Avanzado. The other types leave it at 5.
		Assert.Equal(type == typeof(Basico) ? 1 : type == typeof(Avanzado) ? 0 : 5, MainControl.NIVEL);
	}

	[Theory]
	[InlineData(typeof(Conteo), 5, "Cibers_Scene")]
	[InlineData(typeof(Contexto), 5, "Contexto")]
	[InlineData(typeof(gmJugar), 14, "Conteo")]
	[InlineData(typeof(gmOver), 5, "Final")]
	public void TimedLevelsWaitTheirTimeThenLoad(Type type, int seconds, string level)
	{
		Make("reloj", type);
		// A step of 0.25 s is exact in binary, so seconds × 4 frames bring timeSinceLevelLoad to
		// exactly that many seconds, for example 56 frames for gmJugar's 14. The next frame loads
		// the level.
		Frames(seconds * 4, 0.25f);
		Assert.Equal(seconds, Time.timeSinceLevelLoad);
		Assert.Equal("", Application.loadedLevelName);
		Frames(1, 0.25f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void LoadingWaitsItsTimeAndLoadGoesOnAtStart()
	{
		var wait = Make<loading>("loading");
		wait.tiempo = 3;
		wait.myLevel = "Siguiente";
		// With tiempo 3, twelve quarter-second frames reach 3 s without a load, and the thirteenth
		// frame loads.
		Frames(12, 0.25f);
		Assert.Equal("", Application.loadedLevelName);
		Frames(1, 0.25f);
		Assert.Equal("Siguiente", Application.loadedLevelName);
		Make("load", typeof(load));
		Frames(1);
		Assert.Equal("ContextoWiki", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(typeof(Menu), 140, "Conteo")]
	[InlineData(typeof(Menu), 360, "Inicio")]
	[InlineData(typeof(Menu), 570, null)]
	[InlineData(typeof(MenuPuntaje), 570, "Final")]
	[InlineData(typeof(Salir), 480, "Preload")]
	public void EndScreenMenusGoWhereTheirButtonsSay(Type type, float x, string level)
	{
		// "Preload" is added to the host's level list, which LoadLevel uses to map between level
		// names and indices.
		Host.Levels.Add("Preload");
		Make("menu", type, typeof(color));
		// The click is set before the first frame, so that frame's GUI pass sees it.
		Host.Click(x, type == typeof(Salir) ? 410 : 550);
		Frames(1);
		Assert.Equal(Color.green, GUI.color);
		Assert.Equal(level ?? "", Application.loadedLevelName);
		// When no level is given, the button opens a URL instead of loading a level. Every other
		// case opens no URL.
		Assert.Equal(level == null, Host.OpenedUrls.Any());
	}
}
