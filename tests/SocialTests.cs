/*
 * Checks the social and store features from the menu and the results screen: Play Games and
 * Facebook sign-in and sign-out, offline behaviour, the remove-ads item, and sharing a score.
 * Asserts read the sprite names of the buttons, the static state of the platforms, and the lines
 * written to p.salida. Store inventory is shared between tests, so each test that grants
 * "gjallarhorn_no_ads" takes it away again in finally.
 */
using CylaLio;
using Facebook.Unity;
using GooglePlayGames;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Returns the sprite name of the named button's Image, which tells its on or off state.
	/// </summary>
	static string Icono(string boton) => GameObject.Find(boton).GetComponent<Image>().sprite.name;

	[Fact]
	public void Play_Games_y_Facebook_entran_confirman_la_salida_y_salen()
	{
		var p = new Partida().AlMenu();
		Assert.Equal("gp_on", Icono("GooglePlay"));
		// Clicking a signed-in service opens the Deslog confirmation first; it signs out only
		// after confirmDeslog.
		p.Hacer("click gPlayStatus");
		Assert.NotNull(GameObject.Find("Deslog"));
		p.Hacer("click confirmDeslog");
		Assert.Equal("gp_off", Icono("GooglePlay"));
		Assert.False(PlayGamesPlatform.Instance.localUser.authenticated);
		Assert.NotNull(GameObject.Find("Titulo"));
		p.Hacer("click gPlayStatus", "click fbStatus", "wait 1.1");
		Assert.Equal(("gp_on", "fb_on"), (Icono("GooglePlay"), Icono("Facebook")));
		p.Hacer("click fbStatus", "click confirmDeslog");
		Assert.Equal("fb_off", Icono("Facebook"));
		Assert.False(FB.IsLoggedIn);
		p.Hacer("click showPlatformRanking", "click showPlatformAchievements");
		Assert.Contains("play games: leaderboard", p.salida.ToString());
		Assert.Contains("play games: achievements", p.salida.ToString());
	}

	[Fact]
	public void Sin_internet_no_hay_sesion_ni_logros()
	{
		// Offline, both sign-ins stay off and visiting the credits unlocks no achievement.
		var p = new Partida("", "--offline").AlMenu().Hacer("click gPlayStatus", "wait 1.1");
		Assert.Equal(("gp_off", "fb_off"), (Icono("GooglePlay"), Icono("Facebook")));
		p.Hacer("click Titulo_Creditos");
		Assert.Empty(PlayGamesPlatform.Instance.unlocked);
	}

	[Fact]
	public void Quitar_anuncios_nunca_se_cobra()
	{
		var p = new Partida().AlMenu().Hacer("click botonPubli", "wait 2.1");
		// The purchase is logged as not paid, so the Publi button stays and QuitarAds stays false.
		Assert.Contains("store: buying \"Remove ads\" (0.99): not paid", p.salida.ToString());
		Assert.NotNull(GameObject.Find("Publi"));
		Assert.False(InAppFeatures.QuitarAds);
	}

	[Fact]
	public void Con_el_articulo_ya_comprado_no_hay_boton_ni_anuncio()
	{
		// The item is granted before the game starts, so no interstitial is shown after defeat and
		// the menu has no Publi button.
		SoomlaStore.Initialize(new InAppFeatures());
		StoreInventory.GiveItem("gjallarhorn_no_ads", 1);
		try
		{
			var p = new Partida().AlJuego().SinOleadas().Derrota().Hacer("wait 3.6");
			Assert.DoesNotContain("ad: interstitial shown", p.salida.ToString());
			p.Hacer("click BotonMenu", "wait 1.1");
			Assert.Equal("0_menu", p.Escena);
			Assert.Null(GameObject.Find("Publi"));
		}
		finally { StoreInventory.GiveItem("gjallarhorn_no_ads", -1); }
	}

	[Fact]
	public void Una_compra_vista_tras_botonPubli_quita_el_boton_y_da_el_logro_15()
	{
		var p = new Partida().AlMenu().Hacer("click botonPubli");
		// The item is granted after the click on botonPubli; within 1.1 s the button is gone,
		// QuitarAds is true and achievement 15 is unlocked.
		StoreInventory.GiveItem("gjallarhorn_no_ads", 1);
		try
		{
			p.Hacer("wait 1.1");
			Assert.Null(GameObject.Find("Publi"));
			Assert.True(InAppFeatures.QuitarAds);
			Assert.Contains("YOUR_ACHIEVEMENT_ID_15", PlayGamesPlatform.Instance.unlocked);
		}
		finally { StoreInventory.GiveItem("gjallarhorn_no_ads", -1); }
	}

	[Fact]
	public void Compartir_la_puntuacion_en_Twitter_y_Facebook_en_el_idioma_elegido()
	{
		using var filas = new FilasNuevas();
		// idioma=1 makes the share texts Spanish, and the Facebook session is opened before
		// playing so the share can be logged.
		var p = new Partida("idioma=1").AlMenu().Hacer("click fbStatus", "click Titulo_Intro", "click Jugar", "wait 1.2").SinOleadas().Derrota();
		p.Hacer("wait 3.6", "click BotonSubmit", "wait 1.6", "click shareTwitter", "click shareFacebook");
		string total = DatosImportantes.scoreTotal.ToString();
		// The tweet text is URL-encoded and has the submitted total embedded in it; sharing on
		// both networks unlocks achievements 9 and 10.
		Assert.Contains("open url: http://twitter.com/intent/tweet?text=%C2%A1He+llegado+al+Valhalla%21+Mira+mi+puntuaci%C3%B3n+en+%23Gjallarhorn%3A+" + total + "+el+increible", p.salida.ToString());
		Assert.Contains("&lang=es", p.salida.ToString());
		Assert.Contains("facebook: shared \"¡Nueva puntuación! " + total + "\" ¡He llegado al Valhalla!", p.salida.ToString());
		Assert.Contains("YOUR_ACHIEVEMENT_ID_10", PlayGamesPlatform.Instance.unlocked);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_9", PlayGamesPlatform.Instance.unlocked);
	}
}
