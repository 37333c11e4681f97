// The host's scenes: what the Unity editor's scene files hold for Gjallarhorn, built in code. Each builder
// makes the objects, components and fields that the scene's scripts find by name or use. Sprites are blank.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Escenas
{
	/// <summary>
	/// The name under which Registrar stores the splash builder, and the scene that
	/// Programa.Arrancar loads first.
	/// </summary>
	public const string Splash = "Intro";

	/// <summary>
	/// Fills SceneManager.builders with one builder per scene name. It has to run before
	/// SceneManager.Load, and running it again only overwrites the same four keys.
	/// </summary>
	public static void Registrar()
	{
		SceneManager.builders[Splash] = ConstruirSplash;
		SceneManager.builders["0_menu"] = ConstruirMenu;
		SceneManager.builders["1_game"] = ConstruirJuego;
		SceneManager.builders["2_scores"] = ConstruirScores;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent, or world
	/// values when padre is null. An object made with activo false also leaves its children
	/// inactive in the hierarchy.
	/// </summary>
	static GameObject Nuevo(string nombre, Transform padre = null, float x = 0, float y = 0, bool activo = true)
	{
		var go = new GameObject(nombre);
		go.transform.parent = padre;
		go.transform.localPosition = new Vector3(x, y);
		go.SetActive(activo);
		return go;
	}

	static Text Texto(string nombre, Transform padre, string texto = "", float x = 0, float y = 0)
	{
		var t = Nuevo(nombre, padre, x, y).AddComponent<Text>();
		t.text = texto;
		return t;
	}

	static Image Imagen(string nombre, Transform padre, string sprite, float x = 0, float y = 0)
	{
		var i = Nuevo(nombre, padre, x, y).AddComponent<Image>();
		i.sprite = new Sprite(sprite);
		return i;
	}

	/// <summary>
	/// One Sprite per name, in the given order; imageManager, Bestiario and MostradorPwUps match
	/// them to other arrays by index.
	/// </summary>
	static Sprite[] Sprites(params string[] nombres) => nombres.Select(n => new Sprite(n)).ToArray();

	static AudioSource Sonido(string nombre, Transform padre = null) => Nuevo(nombre, padre).AddComponent<AudioSource>();

	// A screen fade: it opens, stays "abierto", and closes on its trigger.
	static Animator Fundido(string nombre, Transform padre = null, bool activo = true, params string[] disparadores)
	{
		// abriendo, given 0.5 s, moves on to abierto with no trigger.
		var a = Nuevo(nombre, padre, activo: activo).AddComponent<Animator>().State("abriendo", 0.5f).State("abierto").Transition("abriendo", "abierto");
		// Each trigger leads from abierto to the state of the same name, except "fade", which
		// leads to "cerrado". With no triggers, DefaultIfEmpty supplies "fade", so Fundido("Fade")
		// gives abierto --fade--> cerrado.
		foreach (string d in disparadores.DefaultIfEmpty("fade")) a.Transition("abierto", d == "fade" ? "cerrado" : d, d);
		return a;
	}

	/// <summary>
	/// The AudioSource is added before soundtrack, so it already exists when soundtrack's Awake
	/// looks it up with GetComponent.
	/// </summary>
	static void Tema() => Nuevo("tema").AddComponent<AudioSource>().gameObject.AddComponent<soundtrack>();

	static void ConstruirSplash()
	{
		var intro = Nuevo("Main Camera").AddComponent<Intro_camera>();
		Imagen("Logo", null, "nowand_logo");
		// Logo, given 2 s, passes to SplashScreen by itself. SplashScreen waits for the "cerrar"
		// trigger, then goes to Cerrado, given 1 s.
		intro.fadeAnimator = Nuevo("Fade").AddComponent<Animator>().State("Logo", 2f).State("SplashScreen").State("Cerrado", 1f)
			.Transition("Logo", "SplashScreen").Transition("SplashScreen", "Cerrado", "cerrar");
		intro.texto = Texto("Texto", null);
	}

	static void ConstruirMenu()
	{
		var camara = Nuevo("Main Camera");
		var menu = camara.AddComponent<menu_camera>();
		menu.fadeAnimator = Fundido("Fade");
		// Panel order matters: the code below uses m[i] by position, for example m[7] is
		// TutoControles and m[11] is SinInternet. Only the first panel, Titulo, starts active.
		menu.menu = new[] { "Titulo", "Intro", "Tutorial", "Clasificacion", "Deslog", "Ranking", "Creditos",
			"TutoControles", "TutoHUD", "TutoEnemigos", "TutoPowerUps", "SinInternet" }.Select((n, i) => Nuevo(n, activo: i == 0)).ToArray();
		Transform[] m = menu.menu.Select(g => g.transform).ToArray();

		var textos = menu.gestionaTextos = camara.AddComponent<textosManager>();
		var (lista, ingles, espanol) = (new List<Text>(), new List<string>(), new List<string>());
		// Adds the Text and its two translations at the same index of the three lists, so
		// textos[i], ingles[i] and espanol[i] stay aligned. The Text starts empty and gets its
		// string from textosManager.
		Text Etiqueta(string nombre, Transform padre, string en, string es, float y = 0)
		{
			lista.Add(Texto(nombre, padre, "", 0, y));
			ingles.Add(en);
			espanol.Add(es);
			return lista.Last();
		}
		// Menu entries are stacked one unit apart, downward from y = -1.
		Etiqueta("Jugar", m[0], "Play", "Jugar", -1);
		Etiqueta("Clasificacion", m[0], "Ranking", "Clasificación", -2);
		Etiqueta("Creditos", m[0], "Credits", "Créditos", -3);
		Etiqueta("Salir", m[0], "Exit", "Salir", -4);
		Etiqueta("Historia", m[1], "Loki's monsters march on the blood rune. Guard it, Heimdall!", "Los monstruos de Loki marchan hacia la runa de sangre. ¡Defiéndela, Heimdall!");
		Etiqueta("Empezar", m[1], "Start", "Empezar", -1);
		Etiqueta("ComoJugar", m[1], "How to play", "Cómo jugar", -2);
		Etiqueta("Controles", m[2], "Controls", "Controles", -1);
		Etiqueta("HUD", m[2], "HUD", "HUD", -2);
		Etiqueta("Enemigos", m[2], "Enemies", "Enemigos", -3);
		Etiqueta("PowerUps", m[2], "Power-ups", "Power-ups", -4);
		Etiqueta("RankingOnline", m[3], "Online ranking", "Ranking online");
		Etiqueta("Pregunta", m[4], "Log out?", "¿Cerrar sesión?");
		Etiqueta("Mejores", m[5], "Best scores", "Mejores puntuaciones");
		Etiqueta("Autores", m[6], "Gjallarhorn, by Nowand Studios", "Gjallarhorn, de Nowand Studios");
		Etiqueta("Defiende", m[8], "Keep the monsters out of the rune", "Mantén a los monstruos fuera de la runa");
		Etiqueta("NoInternet", m[11], "No internet connection", "Sin conexión a internet");
		menu.adsButton = Etiqueta("Publi", m[0], "Remove ads", "Quitar anuncios", -5).gameObject;
		menu.controlTecla1 = Etiqueta("Tecla1", m[7], "Z: turn, hold to dash", "Z: girar, mantén para embestir", 1).gameObject;
		menu.controlTecla2 = Etiqueta("Tecla2", m[7], "M: attack, hold for the special attack", "M: atacar, mantén para el ataque especial", 2).gameObject;
		menu.controlMobile1 = Etiqueta("Movil1", m[7], "Tap the left: turn, hold to dash", "Toca a la izquierda: girar, mantén para embestir", 3).gameObject;
		menu.controlMobile2 = Etiqueta("Movil2", m[7], "Tap the right: attack, hold for the special attack", "Toca a la derecha: atacar, mantén para el ataque especial", 4).gameObject;
		// The four control labels start hidden, but they stay in the lists, so they are translated
		// too.
		foreach (var c in new[] { menu.controlTecla1, menu.controlTecla2, menu.controlMobile1, menu.controlMobile2 }) c.SetActive(false);
		(textos.textos, textos.ingles, textos.espanol) = (lista.ToArray(), ingles.ToArray(), espanol.ToArray());

		// imagenes[0] is the controls diagram and imagenes[1] the HUD diagram, in the same order
		// as both sprite arrays. Both start with the English sprite.
		var imagenes = menu.gestionaImages = camara.AddComponent<imageManager>();
		imagenes.imagenes = new[] { Imagen("EsquemaControles", m[7], "controles_en"), Imagen("EsquemaHUD", m[8], "hud_en") };
		imagenes.ingles = Sprites("controles_en", "hud_en");
		imagenes.espanol = Sprites("controles_es", "hud_es");

		var titulo = Imagen("Gjallarhorn", m[0], "titulo", 0, 2).gameObject;
		// Quieto lasts until the "separar" trigger. Separar runs for 1.5 s and then passes to
		// Junto, with a SonarChoque event 0.8 s into it.
		menu.tituloAnimator = titulo.AddComponent<Animator>().State("Quieto").State("Separar", 1.5f).State("Junto")
			.Transition("Quieto", "Separar", "separar").Transition("Separar", "Junto").Event("Separar", 0.8f, "SonarChoque");
		titulo.AddComponent<titulo>().sonidoAcero = Sonido("Acero", m[0]);

		// Both buttons start with their off sprites. The on and off sprites are kept on the menu
		// script.
		menu.bGooglePlay = Imagen("GooglePlay", m[0], "gp_off", -3, -6);
		menu.bFacebook = Imagen("Facebook", m[0], "fb_off", 3, -6);
		(menu.GPon, menu.GPoff, menu.FBon, menu.FBoff) = (new Sprite("gp_on"), new Sprite("gp_off"), new Sprite("fb_on"), new Sprite("fb_off"));

		// The enemies page gets five drawings, each paired by index with one of five scales. The
		// power-up page below gets four of each.
		var bestiario = m[9].gameObject.AddComponent<Bestiario>();
		(bestiario.iDibujo, bestiario.tNombre, bestiario.tDescri, bestiario.tCita, bestiario.bSiguiente, bestiario.bAnterior) = Pagina(m[9]);
		bestiario._transform = bestiario.iDibujo.transform;
		bestiario.dibujos = Sprites("trolete", "jotun", "raider", "escudete", "fresquete");
		bestiario.scales = new[] { 1f, 1.5f, 0.8f, 1.2f, 1f };
		var pwUps = m[10].gameObject.AddComponent<MostradorPwUps>();
		(pwUps.iDibujo, pwUps.tNombre, pwUps.tDescri, pwUps.tCita, pwUps.bSiguiente, pwUps.bAnterior) = Pagina(m[10]);
		pwUps._transform = pwUps.iDibujo.transform;
		pwUps.dibujos = Sprites("gungnir", "mjolnir", "hidromiel", "cuerno");
		pwUps.scales = new[] { 1f, 1f, 0.8f, 0.8f };

		RankingMenu(m[5]);
		Tema();
	}

	/// <summary>
	/// The tuple order is the order of the destructuring assignments that use it. The drawing sits
	/// at y 2, the three texts go down from y 0, and the arrows sit at x ±4.
	/// </summary>
	static (Image, Text, Text, Text, GameObject, GameObject) Pagina(Transform pagina) =>
		(Imagen("Dibujo", pagina, "", 0, 2), Texto("Nombre", pagina, "", 0, 0), Texto("Descripcion", pagina, "", 0, -1), Texto("Cita", pagina, "", 0, -2),
			Texto("Siguiente", pagina, ">", 4, 0).gameObject, Texto("Anterior", pagina, "<", -4, 0).gameObject);

	// The online ranking's rows, five names and scores.
	static Database Ranking(GameObject go)
	{
		var db = go.AddComponent<Database>();
		// Row i sits at y = 3 - i, so rows 1..5 are at 2, 1, 0, -1, -2, with names at x -2 and
		// points at x 2. The five slots also set the query's row limit in getPlayersScores.
		db.nombres = Enumerable.Range(1, 5).Select(i => Texto("Nombre" + i, go.transform, "", -2, 3 - i)).ToArray();
		db.puntos = Enumerable.Range(1, 5).Select(i => Texto("Puntos" + i, go.transform, "", 2, 3 - i)).ToArray();
		return db;
	}

	/// <summary>
	/// The menu's ranking panel carries both Database and multiranking on the same object.
	/// </summary>
	static void RankingMenu(Transform panel) => Ranking(panel.gameObject).gameObject.AddComponent<multiranking>();

	static void ConstruirScores()
	{
		// Database, Scores and SocialShare share the "Scores" object, while the fade is a separate
		// root object.
		var go = Ranking(Nuevo("Scores"));
		go.gameObject.AddComponent<Scores>().fadeAnimator = Fundido("Fade");
		go.gameObject.AddComponent<SocialShare>();
		Tema();
	}
}
