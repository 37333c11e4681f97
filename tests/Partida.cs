using System;
using System.IO;
using System.Linq;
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
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs);
		Engine.log = salida;
		Programa.Arrancar(args);
	}

	public Partida Hacer(params string[] comandos)
	{
		foreach (string c in comandos) Programa.Comando(c);
		return this;
	}

	public Partida AlMenu() => Hacer("wait 3", "press Space", "release Space", "wait 3");

	public string Escena => SceneManager.GetActiveScene().name;

	public string Ver()
	{
		salida.GetStringBuilder().Clear();
		Programa.Mostrar();
		return salida.ToString();
	}

	public string Texto(string objeto) => GameObject.Find(objeto)?.GetComponent<UnityEngine.UI.Text>()?.text;
}
