// The host's 1_game scene: Heimdall, the rune, the spawners, the power-ups, the results and the HUD.
// The field runs along y = 0; the rune is at its centre, the enemies come from x = -20 and x = 20.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Escenas
{
	/// <summary>
	/// Creates a named object through Nuevo at (x, y), optionally under padre, and adds a collider
	/// of type T. A single tuple assignment sets its tag, size and trigger flag, and the collider
	/// is returned so callers can reach its transform or gameObject.
	/// </summary>
	static T Caja<T>(string nombre, string tag, float ancho, float alto, bool trigger, Transform padre = null, float x = 0, float y = 0) where T : Collider2D, new()
	{
		var c = Nuevo(nombre, padre, x, y).AddComponent<T>();
		(c.tag, c.size, c.isTrigger) = (tag, new Vector2(ancho, alto), trigger);
		return c;
	}

	/// <summary>
	/// Builds an inactive template: a box collider, a Rigidbody2D with gravity gravedad (0 unless
	/// given) and a sprite named after the object. The spawners and the power-up activator receive
	/// it as the prefab they clone.
	/// </summary>
	static GameObject Prefab(string nombre, string tag, float ancho, float alto, bool trigger, float gravedad = 0f)
	{
		var go = Caja<BoxCollider2D>(nombre, tag, ancho, alto, trigger).gameObject;
		go.AddComponent<Rigidbody2D>().gravityScale = gravedad;
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(nombre);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Every enemy template gets a 1 by 2 trigger box tagged "enemigo" and the same animator, which
	/// starts in "andar", the first state declared. The "tp" trigger reaches "tp" from any other
	/// state. "fresquear" leaves only "andar" and returns there when its 0.5-second state ends,
	/// because that transition has no parameter.
	/// </summary>
	static GameObject Enemigo<T>(string nombre) where T : Enemigo, new()
	{
		var go = Prefab(nombre, "enemigo", 1, 2, true);
		go.AddComponent<Animator>().State("andar").State("tp", 0.8f).State("fresquear", 0.5f)
			.Transition("*", "tp", "tp").Transition("andar", "fresquear", "fresquear").Transition("fresquear", "andar");
		go.AddComponent<T>();
		return go;
	}

	static GameObject Efecto(string nombre)
	{
		var go = Nuevo(nombre, activo: false);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(nombre);
		return go;
	}

	/// <summary>
	/// Builds the scene in one pass, making each object before its reference is handed out. Several
	/// references are shared: the score text goes to BaseController and PowerUpActivador, the
	/// limits to the rune and the player, and the fade animator to the rune and the HUD.
	/// </summary>
	static void ConstruirJuego()
	{
		var cam = Nuevo("Main Camera", null, 0, 0).AddComponent<cameraController>();
		cam.transform.localPosition = new Vector3(0, 0, -10);
		// Floor 100 wide and 1 high, centred at y = -1.5, so its top is at y = -1. The power-up
		// template is the only body built here with gravity and a solid collider.
		Caja<BoxCollider2D>("Suelo", "Untagged", 100, 1, false, null, 0, -1.5f);
		Caja<BoxCollider2D>("FinIzq", "FinDelMapa", 1, 10, false, null, -25);
		Caja<BoxCollider2D>("FinDch", "FinDelMapa", 1, 10, false, null, 25);
		foreach (string s in new[] { "TrollSFX", "LoboSFX", "PickUpPowerUp", "FresquearSFX", "GungnirSFX", "MjolnirSFX", "MeadSFX", "CuernoSFX" }) Sonido(s);
		Tema();
		var hud = Nuevo("HUD");
		var puntos = Texto("ActualScoreText", hud.transform, "0", 6, 4);
		Texto("comboText", hud.transform, "", 0, 3);

		// The rune and its heart
		var runa = Caja<BoxCollider2D>("base", "base", 2, 2, true);
		// Scaling x by 3 stretches the 2-wide rune to x = -3..3, where the covers are placed. The
		// heart is not its child, so it keeps its 0.5 width.
		runa.transform.localScale = new Vector3(3, 1, 1);
		Caja<BoxCollider2D>("corason", "corason", 0.5f, 2, true);
		var bc = runa.gameObject.AddComponent<BaseController>();
		bc.vidaMeter = Nuevo("Vida", hud.transform, -6, 4).AddComponent<Slider>();
		(bc.scoreActual, bc.timerText, bc.cam) = (puntos, Texto("Tiempo", hud.transform, "", 0, 4), cam);
		(bc.limitLeft, bc.limitRight) = (Nuevo("LimiteIzq", null, -6).transform, Nuevo("LimiteDch", null, 6).transform);
		(bc.tapaRunaIzq, bc.tapaRunaDch) = (Imagen("TapaRunaIzq", null, "tapa", -3).transform, Imagen("TapaRunaDch", null, "tapa", 3).transform);
		bc.truenoSound = Sonido("Trueno");

		// Heimdall
		var jugador = Caja<BoxCollider2D>("Player", "Player", 1, 2, true).gameObject;
		jugador.AddComponent<Animator>().State("correr");
		var p = jugador.AddComponent<playerController>();
		(p.cam, p.limitLeft, p.limitRight) = (cam, bc.limitLeft, bc.limitRight);
		p.hitSFX = new[] { "Hit1", "Hit2", "Hit3", "Escudo1", "Escudo2" }.Select(s => Sonido(s)).ToArray();
		(p.alcanceNormal, p.alcanceNormalTrasero) = (Nuevo("Alcance", jugador.transform, 2).transform, Nuevo("AlcanceTrasero", jugador.transform, -2).transform);
		p.tiposDeSangre = new[] { Efecto("Sangre"), Efecto("SangreMuerte"), Efecto("Chispas") };
		p.tastyText = Texto("Tasty", hud.transform, "", 0, 2);
		p.tastyText.gameObject.SetActive(false);
		p.tastys = new[] { "Tasty!", "Delicious!", "Bloody!", "Savage!", "Brutal!", "Epic!", "Legendary!", "Godlike!", "Valhalla!", "Ragnarok!" };
		p.tastySangre = Imagen("TastySangre", hud.transform, "sangre_tasty", 0, 2);
		p.tastySangre.enabled = false;
		p.tastySound = Sonido("TastySFX");
		p.skillIcons = Sprites("especial", "gungnir", "mjolnir", "hidromiel", "cuerno");
		(p.LeftSkillIcon, p.rightSkillIcon) = (Imagen("IconoDash", hud.transform, "dash", -6, -4), Imagen("IconoEspecial", hud.transform, "especial", 6, -4));
		(p.LeftSkillCd, p.RightSkillCd) = (Texto("CdDash", hud.transform, "", -6, -4), Texto("CdEspecial", hud.transform, "", 6, -4));
		// Enters Blink when Blink is triggered or set true. It returns to quieto when a bool Blink
		// reads 0 or Blink is triggered again; with no exit time, it holds until then.
		p.rightSkillAnimator = p.rightSkillIcon.gameObject.AddComponent<Animator>().State("quieto").State("Blink")
			.Transition("quieto", "Blink", "Blink").Transition("Blink", "quieto", "Blink", 0);

		// Enemies
		var e = new[] { Enemigo<Trolete>("Trolete"), Enemigo<Raider>("Raider"), Enemigo<Jotun>("Jotun"), Enemigo<Escudete>("Escudete"), Enemigo<Fresquete>("Fresquete") };
		// Thirteen entries: four Troletes, two Raiders, three Jotuns, three Escudetes and one
		// Fresquete. The tests' Poner picks from this array by index (0, 4, 6, 8, 10), so
		// reordering it changes what they place.
		var enemigos = new[] { e[0], e[0], e[0], e[0], e[1], e[1], e[2], e[2], e[3], e[3], e[4], e[2], e[3] };
		foreach (float x in new[] { -20f, 20f }) Nuevo(x < 0 ? "SpawnerIzq" : "SpawnerDch", null, x).AddComponent<EnemySpawner>().enemigos = enemigos;

		// Power-ups
		var pw = Prefab("PowerUp", "powerUp", 1, 1, false, 1f);
		pw.AddComponent<Animator>().State("cayendo").State("suelo").Transition("cayendo", "suelo", "EnElSuelo");
		pw.AddComponent<PowerUp>();
		// Spawns power-ups at y = 20. Their animator switches to "suelo" when EnElSuelo is set.
		Nuevo("PowerUpSpawner", null, 0, 20).AddComponent<PowerUpSpawner>().powerUpPrefab = pw;
		var act = Nuevo("PowerUpManager").AddComponent<PowerUpActivador>();
		act.MjolnirPrefab = Prefab("Mjolnir", "Untagged", 1, 1, true);
		act.MjolnirPrefab.AddComponent<MjolnirController>();
		act.LightningPrefab = Efecto("Rayo");
		act.Flash = Nuevo("Flash").AddComponent<Animator>().State("nada").State("Flash", 0.3f).State("FlashRed", 0.3f)
			.Transition("*", "Flash", "Flash").Transition("*", "FlashRed", "FlashRed").Transition("Flash", "nada").Transition("FlashRed", "nada");
		act.RunaSangreAnimator = runa.gameObject.AddComponent<Animator>().State("quieta").State("Blink", 1f).Transition("quieta", "Blink", "Blink").Transition("Blink", "quieta");
		(act.scoreLabel, act.scoreText) = (Texto("ScoreLabel", hud.transform, "Score", 6, 5), puntos);

		// Results and HUD
		bc.fadeAnimator = Fundido("Fade", null, true, "fade", "fadePrisa");
		// Unscaled time keeps the fade advancing while Time.deltaTime is zero, as with a time
		// scale of 0.
		bc.fadeAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
		var res = bc.panelResultados = Nuevo("Resultados", activo: false);
		var h = bc.hudController = hud.AddComponent<HUD>();
		(h.fadeAnimator, h.fadeResultados) = (bc.fadeAnimator, Fundido("FadeResultados", res.transform));
		h.fadeResultados.updateMode = AnimatorUpdateMode.UnscaledTime;
		h.inputNombre = Nuevo("Nombre", res.transform).AddComponent<InputField>();
		h.statsPanel = Nuevo("Stats", res.transform, activo: false);
		h.noInternetPanel = Texto("SinInternet", hud.transform, "No internet connection").gameObject;
		h.noInternetPanel.SetActive(false);
		var sc = res.AddComponent<scoreController>();
		Text R(string n, float x, float y) => Texto(n, res.transform, "", x, y);
		(sc.resultadosComboMaxText, sc.resultadosComboMaxSumaText) = (R("ComboMax", 0, 3), R("ComboMaxSuma", 3, 3));
		(sc.resultadosMuertesText, sc.resultadosMuertesSumaText) = (R("Muertes", 0, 2), R("MuertesSuma", 3, 2));
		(sc.resultadosPuntosText, sc.resultadosTiempoText, sc.resultadosTiempoSumaText) = (R("Puntos", 0, 1), R("TiempoPartida", 0, 0), R("TiempoSuma", 3, 0));
		sc.resultadosPuntosTotalesText = R("Total", 0, -1);
		// Order here is Troletes, Jotuns, Raiders, Escudetes, Fresquetes, unlike the spawner
		// templates, where Raider comes before Jotun. The tests read enemigosMatados in this
		// order: one Jotun and one Escudete give {0, 1, 0, 1, 0}.
		sc.recuentoEnemigosTexts = new[] { "Troletes", "Jotuns", "Raiders", "Escudetes", "Fresquetes" }.Select((n, i) => Texto(n, h.statsPanel.transform, "", i, 0)).ToArray();
		sc.recuentoPwUpsTexts = new[] { "Gungnirs", "Mjolnirs", "Hidromieles", "Cuernos" }.Select((n, i) => Texto(n, h.statsPanel.transform, "", i, -1)).ToArray();
		sc.rangos = Sprites(Enumerable.Range(0, 9).Select(i => "rango" + i).ToArray());
		sc.sello = Imagen("Sello", res.transform, "", 5, 0);
		sc.sello.gameObject.SetActive(false);
	}
}
