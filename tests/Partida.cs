using Object = UnityEngine.Object;
using System;
using System.IO;
using System.Linq;
using MySqlConnector;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the host: its scenes, the commands a player would type, and what it printed.
public class Partida
{
	public StringWriter salida = new StringWriter();

	public Partida(string prefs = "", params string[] args)
	{
		// A fresh prefs file for each run, holding exactly the given text.
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs);
		Engine.log = salida;
		// Login and achievements are cleared so one test's unlocks don't show in the next.
		Facebook.Unity.FB.LogOut();
		GooglePlayGames.PlayGamesPlatform.Instance.unlocked.Clear();
		Programa.Arrancar(args);
	}

	public Partida Hacer(params string[] comandos)
	{
		foreach (string c in comandos) Programa.Comando(c);
		return this;
	}

	/// <summary>
	/// 3 s of splash, Space, then 3 s for the menu to come in.
	/// </summary>
	public Partida AlMenu() => Hacer("wait 3", "press Space", "release Space", "wait 3");

	public string Escena => SceneManager.GetActiveScene().name;

	public string Ver()
	{
		// Cleared first, so only the latest show is returned.
		salida.GetStringBuilder().Clear();
		Programa.Mostrar();
		return salida.ToString();
	}

	/// <summary>
	/// Null when the object is missing or inactive, or has no Text.
	/// </summary>
	public string Texto(string objeto) => GameObject.Find(objeto)?.GetComponent<UnityEngine.UI.Text>()?.text;
}

// The rows a test adds to the online ranking: those past the table's last id when it began, deleted when it ends.
public class FilasNuevas : IDisposable
{
	/// <summary>
	/// COALESCE gives 0 on an empty table, so every row counts as new.
	/// </summary>
	readonly long ultima = Convert.ToInt64(Consulta("SELECT COALESCE(MAX(id), 0) FROM ranking"));

	public static object Consulta(string sql)
	{
		using var con = new MySqlConnection(new Database().conexion);
		con.Open();
		return new MySqlCommand(sql, con).ExecuteScalar();
	}

	public void Dispose() => Consulta("DELETE FROM ranking WHERE id > " + ultima);
}

public static class EnJuego
{
	/// <summary>
	/// 1.2 s lets the game scene finish loading.
	/// </summary>
	public static Partida AlJuego(this Partida p) => p.AlMenu().Hacer("click Titulo_Intro", "click Jugar", "wait 1.2");

	// Stops the waves and the power-up drops, so a test sets the field itself.
	public static Partida SinOleadas(this Partida p)
	{
		foreach (var s in Object.FindObjectsOfType<EnemySpawner>()) s.enabled = false;
		// Only one PowerUpSpawner exists in the game scene.
		Object.FindObjectsOfType<PowerUpSpawner>()[0].enabled = false;
		foreach (var e in Object.FindObjectsOfType<Enemigo>()) Object.Destroy(e.gameObject);
		// Destroy takes effect at the end of the frame, hence one step.
		return p.Hacer("wait 0.02");
	}

	// Seven bites at the rune's heart: 105 damage, the game is over.
	public static Partida Derrota(this Partida p)
	{
		// 15 damage each.
		for (int i = 0; i < 7; i++) GameObject.Find("base").GetComponent<BaseController>().Dentellada();
		return p;
	}

	public static playerController Jugador => GameObject.Find("Player").GetComponent<playerController>();

	// One of the spawners' own enemies (0 Trolete, 4 Raider, 6 Jotun, 8 Escudete, 10 Fresquete), dx ahead of Heimdall.
	public static Enemigo Poner(this Partida p, int indice, float dx)
	{
		var prefab = Object.FindObjectsOfType<EnemySpawner>()[0].enemigos[indice];
		// dx is measured in Heimdall's facing direction; negative is behind him.
		var pos = Jugador.transform.position + new Vector3(dx * Jugador.sentido, 0);
		return Object.Instantiate(prefab, pos, Quaternion.identity).GetComponent<Enemigo>();
	}
}
