/*
 * Checks the splash and menu scenes through Partida. The prefs text passed in seeds PlayerPrefs,
 * and the commands press keys, click objects by name and advance time. The asserts read the scene
 * name, UI texts, which objects are found, the listener volume, the quit flag and the achievements
 * PlayGamesPlatform recorded.
 */
using System.IO;
using CylaLio;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Splash_lee_idioma_y_sonido_y_abre_el_menu()
	{
		// idioma=1 gives the Spanish texts, and sonido=1 leaves the listener volume at 0.
		var p = new Partida("idioma=1\nsonido=1").Hacer("wait 3");
		Assert.Equal(1, DatosImportantes.idioma);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("COMENZAR", p.Texto("Texto"));
		p.Hacer("press Space", "release Space", "wait 2");
		Assert.Equal("0_menu", p.Escena);
		Assert.Equal("Jugar", p.Texto("Jugar"));
	}

	[Fact]
	public void Primer_arranque_guarda_el_idioma_del_sistema_y_Escape_sale()
	{
		var p = new Partida().Hacer("wait 1");
		// With empty prefs, the first run writes idioma=0 to the prefs file within one second.
		Assert.Contains("idioma=0", File.ReadAllText(PlayerPrefs.path));
		p.Hacer("press Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Paneles_del_menu_y_creditos()
	{
		var p = new Partida().AlMenu().Hacer("click Titulo_Intro", "click Intro_Tuto", "click Tuto_TutoControles");
		Assert.Null(GameObject.Find("Titulo"));
		Assert.NotNull(GameObject.Find("TutoControles"));
		p.Hacer("click Tuto_TutoControles", "click Intro_Tuto", "click Titulo_Intro", "click Titulo_Creditos");
		Assert.NotNull(GameObject.Find("Creditos"));
		// Reaching the credits unlocks this achievement.
		Assert.Contains("YOUR_ACHIEVEMENT_ID_11", PlayGamesPlatform.Instance.unlocked);
		p.Hacer("click Titulo_Creditos", "click Cerrar");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Sin_internet_el_ranking_muestra_el_aviso_dos_segundos()
	{
		// --offline leaves Play Games signed out. The warning replaces the ranking for about two
		// seconds, and then the classification panel is back.
		var p = new Partida("", "--offline").AlMenu().Hacer("click Titulo_Clasi", "click Clasi_Ranking");
		Assert.False(SocialFeatures.onlineGP);
		Assert.NotNull(GameObject.Find("SinInternet"));
		Assert.Null(GameObject.Find("Ranking"));
		p.Hacer("wait 2.1");
		Assert.Null(GameObject.Find("SinInternet"));
		Assert.NotNull(GameObject.Find("Clasificacion"));
	}

	[Fact]
	public void El_idioma_cambia_textos_e_imagenes_y_se_guarda()
	{
		var p = new Partida("idioma=0").AlMenu().Hacer("click cambiarIdioma");
		Assert.Equal("Jugar", p.Texto("Jugar"));
		Application.platform = RuntimePlatform.Android;
		try
		{
			// Restarts the host as Android with the language the click saved, so the tutorial
			// shows touch texts and no key texts. The finally block restores the platform for the
			// tests that follow.
			Programa.Arrancar();
			p.AlMenu().Hacer("click Titulo_Intro", "click Intro_Tuto", "click Tuto_TutoControles");
		}
		finally { Application.platform = RuntimePlatform.LinuxPlayer; }
		Assert.Equal(1, DatosImportantes.idioma);
		Assert.Contains("[controles_es]", p.Ver());
		Assert.Equal("Toca a la izquierda: girar, mantén para embestir", p.Texto("Movil1"));
		Assert.Null(GameObject.Find("Tecla1"));
	}

	[Fact]
	public void Bestiario_pasa_paginas_y_oculta_las_flechas_en_los_extremos()
	{
		var p = new Partida("idioma=1").AlMenu().Hacer("click Titulo_Intro", "click Intro_Tuto", "click Tuto_TutoEnemigos", "wait 0.1");
		Assert.Equal("Elemental de hielo", p.Texto("Nombre"));
		Assert.Null(GameObject.Find("Anterior"));
		// Three pages on from the first reach Abominación, and two more reach the last page, where
		// Siguiente is hidden.
		p.Hacer("click botonSiguiente", "click botonSiguiente", "click botonSiguiente");
		Assert.Equal("Abominación", p.Texto("Nombre"));
		Assert.NotNull(GameObject.Find("Anterior"));
		p.Hacer("click botonSiguiente", "click botonSiguiente");
		Assert.Equal("Espíritu", p.Texto("Nombre"));
		Assert.Null(GameObject.Find("Siguiente"));
		p.Hacer("click botonAnterior");
		Assert.Equal("Abominación", p.Texto("Nombre"));
		Assert.NotNull(GameObject.Find("Siguiente"));
	}

	[Fact]
	public void Power_ups_pasan_paginas_en_ingles()
	{
		var p = new Partida("idioma=0").AlMenu().Hacer("click Titulo_Intro", "click Intro_Tuto", "click Tuto_TutoPowerUps", "wait 0.1");
		p.Hacer("click botonSiguiente", "click botonSiguiente", "click botonSiguiente", "click botonSiguiente");
		// Four pages on reach the last power-up, and three back reach Gungnir, where Anterior is
		// hidden.
		Assert.Equal("Valkyrie's horn", p.Texto("Nombre"));
		Assert.Equal("Decreases the blood rune size.", p.Texto("Descripcion"));
		Assert.Null(GameObject.Find("Siguiente"));
		p.Hacer("click botonAnterior", "click botonAnterior", "click botonAnterior");
		Assert.Equal("Gungnir", p.Texto("Nombre"));
		Assert.Null(GameObject.Find("Anterior"));
	}

	[Fact]
	public void El_titulo_suena_al_chocar()
	{
		var p = new Partida().AlMenu();
		Assert.Contains("sound: Acero", p.salida.ToString());
	}

	[Fact]
	public void Jugar_abre_la_escena_de_juego_precargada()
	{
		// The game scene loads in the background: at 0.5 s the menu is still active, and by 1.5 s
		// the scene is 1_game.
		var p = new Partida().AlMenu().Hacer("click Jugar", "wait 0.5");
		Assert.Equal("0_menu", p.Escena);
		p.Hacer("wait 1");
		Assert.Equal("1_game", p.Escena);
	}
}
