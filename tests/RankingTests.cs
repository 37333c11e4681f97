/*
 * Checks the MySQL ranking table as the game shows it. One test submits a score one above the
 * current maximum and expects it in first place, coloured red, and also sent to the Play Games
 * leaderboard. The other reads the top five straight from the table and compares them with the
 * menu's ranking screen. Both tests create a FilasNuevas with using, so it is disposed when the
 * test ends, even if an assert fails.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using MySqlConnector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankingTests
{
	[Fact]
	public void La_puntuacion_enviada_entra_en_el_ranking_marcada_y_en_Play_Games()
	{
		using var filas = new FilasNuevas();
		var p = new Partida().AlJuego().SinOleadas();
		// Adding 1 to the highest stored score (0 on an empty table) puts this submission in row 1
		// on the scores screen.
		int puntos = System.Convert.ToInt32(FilasNuevas.Consulta("SELECT COALESCE(MAX(puntos), 0) FROM ranking")) + 1;
		DatosImportantes.scoreActual = puntos;
		p.Derrota();
		p.Hacer("wait 3.6", "type Freya", "click BotonSubmit", "wait 1.6");
		Assert.Equal("2_scores", p.Escena);
		string total = DatosImportantes.scoreTotal.ToString();
		// The total is more than the raw score because the results screen adds its bonuses; that
		// total is what gets stored and shown.
		Assert.True(DatosImportantes.scoreTotal > puntos);
		Assert.Equal(("Freya", total), (p.Texto("Nombre1"), p.Texto("Puntos1")));
		// Only the row just submitted is red; row 2 stays white.
		Assert.Equal("red", GameObject.Find("Nombre1").GetComponent<Text>().color.ToString());
		Assert.Equal("white", GameObject.Find("Nombre2").GetComponent<Text>().color.ToString());
		Assert.Contains((DatosImportantes.scoreTotal, "YOUR_LEADERBOARD_ID"), PlayGamesPlatform.Instance.scores);
		p.Hacer("click volver", "wait 1.1");
		Assert.Equal("0_menu", p.Escena);
	}

	[Fact]
	public void El_ranking_del_menu_muestra_las_mejores_de_mayor_a_menor()
	{
		using var nuevas = new FilasNuevas();
		var mejores = new List<string>();
		using (var con = new MySqlConnection(new Database().conexion))
		{
			con.Open();
			// The inserted score changes from run to run, so the top five depend on what is in the
			// table at the time.
			new MySqlCommand("INSERT INTO ranking (nombre, puntos) VALUES ('Loki', " + System.Environment.TickCount % 5000 + ")", con).ExecuteNonQuery();
			// Read after the insert, so the expected list includes that row whenever it makes the
			// top five.
			using var filas = new MySqlCommand("SELECT puntos FROM ranking ORDER BY puntos DESC LIMIT 5", con).ExecuteReader();
			while (filas.Read()) mejores.Add(filas.GetInt32(0).ToString());
		}
		var p = new Partida().AlMenu().Hacer("click Titulo_Clasi", "click Clasi_Ranking", "wait 0.1");
		Assert.Equal(mejores, Enumerable.Range(1, mejores.Count).Select(i => p.Texto("Puntos" + i)));
		// All five names are white because nothing was submitted in this session.
		Assert.All(Enumerable.Range(1, 5), i => Assert.Equal("white", GameObject.Find("Nombre" + i).GetComponent<Text>().color.ToString()));
	}
}
