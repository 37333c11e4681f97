// The start: does what the Unity player does for Gjallarhorn. It holds the four scenes (Escenas.cs), loads the
// splash scene, then reads commands from standard input, one a line, and runs frames of 1/60 s between them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Programa
{
	public static int Main(string[] args)
	{
		Arrancar(args);
		string linea;
		while (!Engine.quit && (linea = Console.ReadLine()) != null) Comando(linea);
		return 0;
	}

	// Options: --seed N (Random), --offline (no network reachability).
	public static void Arrancar(params string[] args)
	{
		// The seed is the argument after --seed. If that argument is missing or not an integer, an
		// exception stops the start.
		int i = Array.IndexOf(args, "--seed");
		if (i >= 0) UnityEngine.Random.InitState(int.Parse(args[i + 1]));
		// The Facebook and Play Games sign-ins check this reachability.
		Application.internetReachability = args.Contains("--offline") ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		// Resets the global state of the engine, input and time, so a second call starts as fresh
		// as the first.
		Engine.quit = false;
		Input.Reset();
		Time.timeScale = 1f;
		Escenas.Registrar();
		SceneManager.Load(Escenas.Splash);
	}

	public static void Esperar(float segundos)
	{
		// Runs seconds*60 frames rounded to the nearest whole frame: 1 s gives 60 ticks (i <
		// 59.5), 0.01 s gives 1, and 0 gives none. It stops early on quit.
		for (int i = 0; i < segundos * 60 - 0.5f && !Engine.quit; i++) Engine.Tick();
	}

	public static void Comando(string linea)
	{
		// Splits at the first space only, so the argument keeps its own spaces, as "type" and
		// "touch" need.
		string[] p = linea.Trim().Split(' ', 2);
		string arg = p.Length > 1 ? p[1] : "";
		switch (p[0])
		{
			case "": return;
			// wait, show, empty and unknown lines return without the extra frame that the other
			// commands get at the end.
			case "wait": Esperar(float.Parse(arg, CultureInfo.InvariantCulture)); return;
			case "press": Input.Press(Enum.Parse<KeyCode>(arg)); break;
			case "release": Input.Release(Enum.Parse<KeyCode>(arg)); break;
			case "touch":
				string[] t = arg.Split(' ');
				Input.Tap(float.Parse(t[0], CultureInfo.InvariantCulture), t[1] == "began" ? TouchPhase.Began : TouchPhase.Ended);
				break;
			case "click":
				bool hecho = false;
				foreach (var mb in Engine.Behaviours)
					if (Engine.Method(mb.GetType(), arg, 0) is { IsPublic: true }) hecho |= Engine.Send(mb, arg);
				if (!hecho) Engine.Print("no active script has a method " + arg);
				break;
			case "type":
				// Only the first active InputField gets the text.
				var campo = UnityEngine.Object.FindObjectsOfType<InputField>().FirstOrDefault();
				if (campo == null) Engine.Print("no input field");
				else campo.text = arg;
				break;
			case "show": Mostrar(); return;
			default: Engine.Print("unknown command: " + linea); return;
		}
		// One frame runs after each input so the scripts see it in their Update.
		Engine.Tick();
	}

	public static void Mostrar()
	{
		Engine.Print("scene " + SceneManager.GetActiveScene().name);
		foreach (var go in Engine.Objects)
		{
			// Shows enabled Text (quoted, with its color unless white), an enabled Image's sprite
			// name, a Slider's value and an enabled Collider2D. Objects with none of these are not
			// listed.
			string visto = string.Join(" ", go.GetComponent<Text>() is Text t && t.enabled ? "\"" + t.text + "\"" + (t.color.Equals(Color.white) ? "" : " " + t.color) : null,
				go.GetComponent<Image>() is Image im && im.enabled && im.sprite ? "[" + im.sprite.name + "]" : null,
				go.GetComponent<Slider>() is Slider s ? "= " + s.value : null,
				go.GetComponent<Collider2D>() is Collider2D c && c.enabled ? "<collider>" : null).Trim();
			if (visto.Length > 0) Engine.Print("  " + go.name + " " + visto + " at " + go.transform.position);
		}
	}
}
