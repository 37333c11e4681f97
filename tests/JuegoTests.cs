/*
 * Drives the 1_game scene through Partida commands. Each test reaches the game with AlJuego, and
 * most switch the waves off with SinOleadas and place enemies with Poner along Heimdall's facing.
 * They then send key, touch and wait commands and check the player, HUD texts, printed sounds and
 * the DatosImportantes counters. An enemy reads as false once destroyed, which is how a kill is
 * checked.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static EnJuego;

public class JuegoTests
{
	[Fact]
	public void Z_gira_y_mantenida_embiste_con_recarga_de_cinco_segundos()
	{
		var p = new Partida().AlJuego().SinOleadas();
		int sentido = Jugador.sentido;
		p.Hacer("press Z", "release Z");
		Assert.Equal(-sentido, Jugador.sentido);
		Assert.Equal(-sentido, System.Math.Sign(Jugador.transform.localScale.x));
		// Holding Z for 0.4 s is a dash. Afterwards it is not recharged, and CdDash shows "5"
		// until five more seconds pass.
		p.Hacer("press Z", "wait 0.4", "release Z", "wait 0.3");
		Assert.False(Jugador.recargadoDash);
		Assert.Equal("5", p.Texto("CdDash"));
		p.Hacer("wait 5");
		Assert.True(Jugador.recargadoDash);
		Assert.Equal("", p.Texto("CdDash"));
		Jugador.transform.position = new Vector3(4 * Jugador.sentido, 0);
		float velocidad = Jugador.speed;
		p.Hacer("press Z", "wait 0.32", "release Z", "press Z", "wait 0.32");
		Assert.InRange(Jugador.speed, velocidad * 2.5f, velocidad * 2.6f);
	}

	[Fact]
	public void M_golpea_al_enemigo_mas_cercano_delante()
	{
		var p = new Partida().AlJuego().SinOleadas();
		var cerca = p.Poner(0, 1.0f);
		var lejos = p.Poner(0, 1.8f);
		var detras = p.Poner(0, -1.0f);
		// The short wait lets the placed enemies run a frame first. Only the nearest one ahead, at
		// 1.0, dies; the one at 1.8 and the one behind survive.
		p.Hacer("wait 0.02", "press M", "release M");
		Assert.False(cerca);
		Assert.True(lejos && detras);
		Assert.Equal("X1", p.Texto("comboText"));
		Assert.Equal("1", p.Texto("ActualScoreText"));
		Assert.Equal(1, DatosImportantes.kills);
	}

	[Fact]
	public void Ataque_especial_alcanza_delante_y_detras_y_tocar_la_pantalla_hace_lo_mismo()
	{
		var p = new Partida().AlJuego().SinOleadas();
		// A touch at 0.8 held for 0.6 s and then released is the special attack, reaching 1.5 and
		// 3.0 ahead and 1.5 behind. A touch at 0.2 turns Heimdall, as Z does.
		p.Hacer("touch 0.8 began", "wait 0.6");
		var enemigos = new[] { p.Poner(0, 1.5f), p.Poner(0, 3.0f), p.Poner(0, -1.5f) };
		p.Hacer("wait 0.02", "touch 0.8 ended");
		Assert.All(enemigos, e => Assert.False(e));
		Assert.False(Jugador.recargadoAtaqueEspecial);
		int sentido = Jugador.sentido;
		p.Hacer("touch 0.2 began", "touch 0.2 ended");
		Assert.Equal(-sentido, Jugador.sentido);
	}

	[Fact]
	public void Un_espiritu_congela_a_Heimdall()
	{
		var p = new Partida().AlJuego().SinOleadas();
		// Index 10 is the Fresquete. After it acts, the attack does not kill the troll, Heimdall
		// stays put for 0.5 s, and he moves again within 1.2 s more.
		p.Poner(10, 0.5f);
		p.Hacer("wait 0.1");
		var troll = p.Poner(0, 1.0f);
		float x = Jugador.transform.position.x;
		p.Hacer("wait 0.02", "press M", "release M", "wait 0.5");
		Assert.True(troll);
		Assert.Equal(x, Jugador.transform.position.x, 2);
		Assert.Contains("sound: FresquearSFX", p.salida.ToString());
		p.Hacer("wait 1.2");
		Assert.NotEqual(x, Jugador.transform.position.x);
	}

	[Fact]
	public void Escudete_solo_muere_por_la_espalda_y_Jotun_aguanta_tres_golpes()
	{
		var p = new Partida().AlJuego().SinOleadas();
		Jugador.transform.position = new Vector3(-3, 0);
		// Makes Heimdall face positive x so the Escudete lands ahead. A hit from the front only
		// plays a shield sound; a hit from 2 units lower in x kills it.
		if (Jugador.sentido < 0) p.Hacer("press Z", "release Z");
		var escudete = p.Poner(8, 1.0f);
		p.Hacer("wait 0.02", "press M", "release M");
		Assert.True(escudete);
		Assert.Contains("sound: Escudo", p.salida.ToString());
		Jugador.transform.position = escudete.transform.position + new Vector3(-2f, 0);
		p.Hacer("press M", "release M");
		Assert.False(escudete);
		var jotun = p.Poner(6, 1.0f);
		p.Hacer("wait 0.02", "press M", "release M", "press M", "release M");
		Assert.True(jotun);
		p.Hacer("press M", "release M");
		Assert.False(jotun);
		Assert.Equal(new[] { 0, 1, 0, 1, 0 }, DatosImportantes.enemigosMatados);
	}

	[Fact]
	public void Dentro_de_la_runa_la_vacian_y_en_el_corazon_muerden()
	{
		var p = new Partida().AlJuego().SinOleadas();
		var runa = GameObject.Find("base").GetComponent<BaseController>();
		var troll = p.Poner(0, 0);
		troll.transform.position = new Vector3(-4.5f, 0);
		p.Hacer("wait 1");
		Assert.Equal(1, runa.bichosDentro);
		Assert.True(runa.hp > 0);
		p.Hacer("wait 2.5");
		Assert.False(troll);
		Assert.True(runa.hp >= 15);
		Assert.Equal(0, runa.bichosDentro);
	}

	[Fact]
	public void Fallar_rompe_el_combo_y_el_berserker_multiplica()
	{
		var p = new Partida().AlJuego().SinOleadas();
		p.Poner(0, 1.0f);
		p.Hacer("wait 0.02", "press M", "release M", "press M", "release M");
		Assert.Equal(0, Jugador.combo);
		Assert.Equal("", p.Texto("comboText"));
		Assert.True(DatosImportantes.hePerdidoElComboAlMenosUnaVez);
		// The test calls index 3 the berserker. With it active, ActualizarScorePorMatar(2f) at
		// combo 2 adds 6 to the earlier point and turns the score text red.
		GameObject.Find("PowerUpManager").GetComponent<PowerUpActivador>().ActivarPowerUp(3);
		Jugador.combo = 2;
		Jugador.ActualizarScorePorMatar(2f);
		Assert.Equal(1 + 6, DatosImportantes.scoreActual);
		Assert.Equal("red", GameObject.Find("ActualScoreText").GetComponent<UnityEngine.UI.Text>().color.ToString());
	}

	[Fact]
	public void Cada_diez_seguidos_sale_el_texto_tasty()
	{
		var p = new Partida().AlJuego().SinOleadas();
		// Combo 9 plus one kill makes ten, which shows the first message. 2.1 s later the Tasty
		// object is inactive again.
		Jugador.combo = 9;
		p.Poner(0, 1.0f);
		p.Hacer("wait 0.02", "press M", "release M");
		Assert.Equal("Tasty!", p.Texto("Tasty"));
		p.Hacer("wait 2.1");
		Assert.Null(GameObject.Find("Tasty"));
	}

	[Fact]
	public void Las_oleadas_llegan_por_ambos_lados_y_Heimdall_se_gira_en_los_limites()
	{
		var p = new Partida("", "--seed", "2").AlJuego();
		var runa = GameObject.Find("base").GetComponent<BaseController>();
		int giros = 0, sentido = Jugador.sentido;
		// 100 waits of 0.05 s make five seconds of play. Heimdall must stay within 0.5 of the
		// limits and turn at least twice, and enemies must end up facing each way.
		for (int i = 0; i < 100; i++)
		{
			p.Hacer("wait 0.05");
			if (Jugador.sentido != sentido) (giros, sentido) = (giros + 1, Jugador.sentido);
			Assert.InRange(Jugador.transform.position.x, runa.limitLeft.position.x - 0.5f, runa.limitRight.position.x + 0.5f);
		}
		Assert.True(giros >= 2);
		var sentidos = Object.FindObjectsOfType<Enemigo>().Select(e => e.sentido).ToList();
		Assert.Contains(1, sentidos);
		Assert.Contains(-1, sentidos);
	}
}
