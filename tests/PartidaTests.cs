/*
 * Plays scripted matches through Partida and checks power-ups, growth of the runa and the arena,
 * the end of a match, the results screen, and the menu, retry and submit buttons. Each test builds
 * a Partida, moves to the game scene and calls SinOleadas, then drives it with command strings
 * such as "wait", "press", "type" and "click". The asserts read scene objects found by name,
 * static game state, and the log kept in p.salida. DatosImportantes, Jugador and
 * PlayGamesPlatform.Instance are static, so later steps see values left by earlier ones.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EnJuego;
using Object = UnityEngine.Object;

public class PartidaTests
{
	/// <summary>
	/// Both properties call GameObject.Find on each access, so they follow the current scene after
	/// a reload and fail if the named object is missing.
	/// </summary>
	static BaseController Runa => GameObject.Find("base").GetComponent<BaseController>();
	static PowerUpActivador Activador => GameObject.Find("PowerUpManager").GetComponent<PowerUpActivador>();

	[Fact]
	public void Un_power_up_cae_se_recoge_y_Gungnir_mata_a_todos_desde_el_hueco_especial()
	{
		// Turning the spawner on with a zero timer makes it drop a power-up on the first tick;
		// disabling it afterwards leaves exactly one, which Single requires.
		var p = new Partida().AlJuego().SinOleadas();
		var spawner = Object.FindObjectsOfType<PowerUpSpawner>()[0];
		(spawner.enabled, spawner.timeForNextPowerUp) = (true, 0);
		p.Hacer("wait 0.02");
		spawner.enabled = false;
		var pw = Object.FindObjectsOfType<PowerUp>().Single();
		(pw.id, pw.auto) = (1, false);
		// Waits at most 400 ticks of 0.02 s, about 8 s of game time, and stops as soon as the
		// power-up has been collected.
		for (int i = 0; i < 400 && Jugador.powerUp == 0; i++) p.Hacer("wait 0.02");
		Assert.Equal(1, Jugador.powerUp);
		Assert.Equal("gungnir", Jugador.rightSkillIcon.sprite.name);
		var enemigos = new[] { p.Poner(0, 12), p.Poner(6, -12), p.Poner(8, 15) };
		// M is held for 0.6 s, so all three enemies have to be hit while it is held.
		p.Hacer("wait 0.02", "press M", "wait 0.6", "release M");
		// Each enemy handle must evaluate to false, which means it no longer exists.
		Assert.All(enemigos, e => Assert.False(e));
		// The counter for power-up 1 is stored at index 0, and the icon goes back to "especial"
		// once the power-up is spent.
		Assert.Equal(1, DatosImportantes.powerUpsUsados[0]);
		Assert.Equal("especial", Jugador.rightSkillIcon.sprite.name);
	}

	[Fact]
	public void Mjolnir_vuela_matando_hasta_el_fin_del_mapa()
	{
		var p = new Partida().AlJuego().SinOleadas();
		var enemigos = new[] { p.Poner(0, 5), p.Poner(6, 9) };
		// Power-up 2 creates the object named "Mjolnir", which must be gone within 2 s after
		// killing both enemies.
		Activador.ActivarPowerUp(2);
		Assert.NotNull(GameObject.Find("Mjolnir"));
		p.Hacer("wait 2");
		Assert.All(enemigos, e => Assert.False(e));
		Assert.Null(GameObject.Find("Mjolnir"));
	}

	[Fact]
	public void El_hidromiel_dura_diez_segundos_y_el_cuerno_encoge_la_runa()
	{
		var p = new Partida().AlJuego().SinOleadas();
		Activador.ActivarPowerUp(3);
		p.Hacer("wait 10.1");
		// Ten seconds after power-up 3, the score text is white again, which shows the effect has
		// ended.
		Assert.Equal("white", GameObject.Find("ActualScoreText").GetComponent<Text>().color.ToString());
		p.Hacer("wait 80");
		// The shrink caused by the horn (power-up 4) is measured against the scale reached after
		// the long wait above.
		float antes = Runa.transform.localScale.x;
		Activador.ActivarPowerUp(4);
		p.Hacer("wait 0.02");
		Assert.True(Runa.transform.localScale.x < antes - 0.5f);
		Assert.Contains("sound: CuernoSFX", p.salida.ToString());
	}

	[Fact]
	public void La_runa_y_el_campo_crecen_y_a_los_cien_de_dano_acaba_la_partida()
	{
		var p = new Partida().AlJuego().SinOleadas().Hacer("wait 10");
		Assert.True(Runa.transform.localScale.x > 3);
		// After 10 s the runa scale is above 3, both limits lie beyond ±6.5, and the player is
		// faster than 11.
		Assert.True(Runa.limitRight.position.x > 6.5f && Runa.limitLeft.position.x < -6.5f);
		Assert.True(Jugador.speed > 11);
		var camara = GameObject.Find("Main Camera").transform;
		Assert.True(camara.position.z < -11);
		float z = camara.position.z;
		// A single tick of TickAlejarCameraPorHit must push the camera back by more than 0.18 on
		// z.
		camara.GetComponent<cameraController>().TickAlejarCameraPorHit();
		p.Hacer("wait 0.02");
		Assert.True(camara.position.z < z - 0.18f);
		Assert.Contains("sound: tema", p.salida.ToString());
		Assert.Equal(1f, GameObject.Find("tema").GetComponent<AudioSource>().volume);
		// Defeat freezes time, plays the thunder sound and unlocks achievement 13 at once.
		p.Derrota();
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("sound: Trueno", p.salida.ToString());
		Assert.Contains("YOUR_ACHIEVEMENT_ID_13", PlayGamesPlatform.Instance.unlocked);
		// The results panel appears between 2.9 s and 3.1 s after the defeat.
		p.Hacer("wait 2.9");
		Assert.Null(GameObject.Find("Resultados"));
		p.Hacer("wait 0.2");
		Assert.NotNull(GameObject.Find("Resultados"));
		Assert.Contains("ad: interstitial shown", p.salida.ToString());
	}

	[Fact]
	public void Resultados_suman_combo_muertes_y_tiempo_y_ponen_el_sello()
	{
		var p = new Partida().AlJuego().SinOleadas();
		p.Poner(0, 1.0f);
		p.Poner(0, 1.8f);
		// Two enemies close to the player and two presses of M give a combo of 2 and 2 kills.
		p.Hacer("wait 0.02", "press M", "release M", "press M", "release M");
		p.Derrota();
		p.Hacer("wait 3.1");
		// The time bonus is the timer times 5, truncated; for example, a timer of 3.25 adds 16.
		int tiempo = (int)(DatosImportantes.timer * 5f);
		// Each point of combo is worth 10 and each kill 5: combo 2 gives +20, kills 2 give +10,
		// and the base score is 3.
		Assert.Equal(("2", "+20", "2", "+10", "3"), (p.Texto("ComboMax"), p.Texto("ComboMaxSuma"), p.Texto("Muertes"), p.Texto("MuertesSuma"), p.Texto("Puntos")));
		Assert.Equal((3 + 20 + 10 + tiempo).ToString(), p.Texto("Total"));
		p.Hacer("click toggleStats");
		Assert.Equal("2", p.Texto("Troletes"));
		// The stamp shows up only after a second wait; with this low total it is "rango0".
		Assert.Null(GameObject.Find("Sello"));
		p.Hacer("wait 3.1");
		Assert.Equal("rango0", GameObject.Find("Sello").GetComponent<Image>().sprite.name);
	}

	[Theory]
	[InlineData(5000, "rango5", "1")]
	[InlineData(6000, "rango6", "1 2")]
	[InlineData(9000, "rango8", "1 2 3 4 14")]
	public void Los_rangos_van_de_mil_en_mil_con_sus_logros(int puntos, string rango, string logros)
	{
		var p = new Partida().AlJuego().SinOleadas();
		DatosImportantes.scoreActual = puntos;
		p.Derrota();
		p.Hacer("wait 6.2");
		Assert.Equal(rango, GameObject.Find("Sello").GetComponent<Image>().sprite.name);
		// Substring(20) removes the shared prefix of the achievement id and keeps the number; 13
		// is dropped because every defeat unlocks it. At 9000 points the stamp is "rango8" and
		// achievements 1 to 4 and 14 are unlocked.
		Assert.Equal(logros, string.Join(" ", PlayGamesPlatform.Instance.unlocked.Select(l => l.Substring(20)).Where(n => n != "13").OrderBy(int.Parse)));
	}

	[Fact]
	public void HUD_nombre_envio_sin_internet_reintento_y_menu()
	{
		// With "--offline", submitting shows SinInternet for about 2 s and the game stays in
		// 1_game.
		var p = new Partida("", "--offline").AlJuego().SinOleadas();
		p.Derrota();
		p.Hacer("wait 3.6", "type Freya", "click BotonSubmit");
		Assert.NotNull(GameObject.Find("SinInternet"));
		p.Hacer("wait 2.1");
		Assert.Null(GameObject.Find("SinInternet"));
		Assert.Equal("1_game", p.Escena);
		p.Hacer("click BotonRetry", "wait 1.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("1_game", p.Escena);
		Assert.Null(GameObject.Find("Resultados"));
		// Called again because the retry reloads the game scene.
		p.SinOleadas();
		p.Derrota();
		p.Hacer("wait 3.6", "click BotonMenu", "wait 0.5");
		// Halfway through leaving for the menu, the music is already below 0.6, and the scene
		// changes about 1.1 s after the click.
		Assert.True(GameObject.Find("tema").GetComponent<AudioSource>().volume < 0.6f);
		p.Hacer("wait 0.6");
		Assert.Equal("0_menu", p.Escena);
	}

	[Fact]
	public void Con_internet_el_envio_guarda_el_nombre_y_Escape_en_partida_vuelve_al_menu()
	{
		using var filas = new FilasNuevas();
		var p = new Partida().AlJuego().SinOleadas();
		p.Derrota();
		p.Hacer("wait 3.6", "click BotonSubmit", "wait 1.1");
		// When nothing is typed, submitting saves the name "Heimdall" and opens 2_scores.
		Assert.Equal("Heimdall", DatosImportantes.nombre);
		Assert.Equal("2_scores", p.Escena);
		// This Partida keeps its waves; Escape during play goes back to the menu.
		p = new Partida().AlJuego().Hacer("wait 0.5", "press Escape", "wait 1.1");
		Assert.Equal("0_menu", p.Escena);
	}
}
