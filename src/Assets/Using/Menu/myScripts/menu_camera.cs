/*
 * Drives the main menu, where menu holds panels flipped in pairs and each switch only acts while
 * fadeAnimator is in the "abierto" state. Start shows only panel 0, turns on touch or keyboard
 * control hints by platform, and begins preloading "1_game" held at 90%. It also draws the social
 * icons after logging both networks out when offline. Jugar fades out, closes the music and then
 * lets the preloaded scene activate. After the ad-removal purchase button is pressed, Update
 * checks the store balance once a second until the item appears.
 */
using UnityEngine;
using System.Collections;
using CylaLio;
using UnityEngine.SceneManagement;
using Soomla.Store;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

public class menu_camera : MonoBehaviour {

	public Animator fadeAnimator;
	public textosManager gestionaTextos;
	public imageManager gestionaImages;
	/// <summary>
	/// The methods below use indices up to 11, so the array needs at least twelve panels; panel 0
	/// is the one shown at start.
	/// </summary>
	public GameObject[] menu;
	public Animator tituloAnimator;
	private int socialNetworkID;
	public Image bGooglePlay;
	public Sprite GPon;
	public Sprite GPoff;
	public Image bFacebook;
	public Sprite FBon;
	public Sprite FBoff;
	private float timerPubli;
	private bool pulsadoComprar;
	public GameObject adsButton;
	public GameObject controlTecla1;
	public GameObject controlTecla2;
	public GameObject controlMobile1;
	public GameObject controlMobile2;

	private AsyncOperation carga;

	void Start () {
		if (!menu [0].activeInHierarchy) {
			menu [0].SetActive (true);
		}
		for (int i = 1; i < menu.Length; i++) {
			if (menu [i].activeInHierarchy) {
				menu [i].SetActive (false);
			}
		}
		// Platforms outside both lists get neither pair of control hints.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
			controlMobile1.SetActive (true);
			controlMobile2.SetActive (true);
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			controlTecla1.SetActive (true);
			controlTecla2.SetActive (true);
		}

		StartCoroutine (cargarEscenaJuego ());
		gestionaImages.refrescarImages ();

		if (InAppFeatures.QuitarAds) {
			adsButton.SetActive (false);
		}

		// Logging out before stateOnline makes the icons show the off sprites when there is no
		// connection.
		if (!DatosImportantes.conectadoInternet) {
			SocialFeatures.logOutGP ();
			SocialFeatures.logOutFB ();
		}
		stateOnline ();
	}
		
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		// Polls once per accumulated second and stops only once the balance is positive. With
		// pruebas set, the flag stays on and the timer keeps cycling.
		if (pulsadoComprar) {
			timerPubli += Time.deltaTime;
			if (timerPubli >= 1.0f) {
				timerPubli = 0.0f;
				if (Intro_camera.pruebas == false) {
					int balance = StoreInventory.GetItemBalance ("gjallarhorn_no_ads");
					if (balance > 0) {
						InAppFeatures.QuitarAds = true;
						adsButton.SetActive (false);
						SocialFeatures.unlockAchievement (15);
						pulsadoComprar = false;
					} 
				}
			}
		}
	}

	public void Cerrar(){
		Application.Quit ();
	}

	public void Jugar(){
		StartCoroutine (cargarPrecargado ());
	}

	public void cambiarIdioma(){
		if (DatosImportantes.idioma == 0) {
			DatosImportantes.idioma = 1;
		} else {
			DatosImportantes.idioma = 0;
		}
		PlayerPrefs.SetInt("idioma",DatosImportantes.idioma);
		gestionaTextos.refrescarIdioma ();
		gestionaImages.refrescarImages ();
	}

	IEnumerator cargarNivel (string nombre){
		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("abierto")) { 
			fadeAnimator.SetTrigger ("fade");
			GameObject.Find ("tema").GetComponent<soundtrack>().cerrar ();
			// Uses real time, so the wait still ends even if Time.timeScale is 0.
			float endTime = Time.realtimeSinceStartup + 1f;
			while (Time.realtimeSinceStartup < endTime) {yield return 0;}
			SceneManager.LoadScene (nombre);
		}
	}

	public void Titulo_Intro(){
		// Title buttons act only once the title animation has reached "Junto", or when the title
		// object is inactive.
		if (tituloAnimator.GetCurrentAnimatorStateInfo(0).IsName("Junto") || tituloAnimator.gameObject.activeInHierarchy==false) {
			toggleMenu (menu [0], menu [1]);
		}
	}

	public void Titulo_Confir(){
		if (tituloAnimator.GetCurrentAnimatorStateInfo(0).IsName("Junto") || tituloAnimator.gameObject.activeInHierarchy==false) {
			toggleMenu (menu [0], menu [4]);
		}
	}
		
	public void Intro_Tuto(){
		toggleMenu (menu [1], menu [2]);
	}

	public void Titulo_Clasi(){
		if (tituloAnimator.GetCurrentAnimatorStateInfo(0).IsName("Junto") || tituloAnimator.gameObject.activeInHierarchy==false) {
			toggleMenu (menu [0], menu [3]);
		}
	}

	public void Tuto_TutoControles(){
		toggleMenu (menu[2], menu[7]);		
	}

	public void Tuto_TutoHUD(){
		toggleMenu (menu[2], menu[8]);		
	}

	public void Tuto_TutoEnemigos(){
		toggleMenu (menu[2], menu[9]);
	}

	public void Tuto_TutoPowerUps(){
		toggleMenu (menu[2], menu[10]);
	}

	public void Clasi_Ranking(){
		if (DatosImportantes.conectadoInternet) {
			toggleMenu (menu [3], menu [5]);
		} else {
			StartCoroutine (MostrarNoInternetPanel ());
		}
	}

	public void Titulo_Creditos(){
		if (tituloAnimator.GetCurrentAnimatorStateInfo(0).IsName("Junto") || tituloAnimator.gameObject.activeInHierarchy==false) {
			toggleMenu (menu [0], menu [6]);
			// The achievement unlocks only if the toggle really opened the credits, since
			// toggleMenu does nothing while the fade is not open.
			if (menu[6].activeInHierarchy) {
				SocialFeatures.unlockAchievement (11);
			}
		}
	}

	/// <summary>
	/// Flips each panel's current state rather than setting it, so calling again with the same pair
	/// undoes the switch.
	/// </summary>
	private void toggleMenu(GameObject menu1, GameObject menu2){
		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("abierto")) {
			menu1.SetActive (!menu1.activeInHierarchy);
			menu2.SetActive (!menu2.activeInHierarchy);
		}
	}

	private void toggleMenu(GameObject menu1){
		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("abierto")) { 
			menu1.SetActive (!menu1.activeInHierarchy);
		}		
	}

	public void botonPubli(){
		if (Intro_camera.pruebas == false) {
			StoreInventory.BuyItem ("gjallarhorn_no_ads");
		}
		pulsadoComprar = true;
	}

	public void showPlatformRanking(){
		SocialFeatures.showRankingGP ();
	}

	public void showPlatformAchievements(){
		SocialFeatures.showAchievements ();
	}

	/// <summary>
	/// When online, opens confirmation panel 4 and remembers the network (1 for Play Games) for
	/// confirmDeslog. Otherwise it tries to log in and refreshes the icons every second while the
	/// title panel stays visible.
	/// </summary>
	public void gPlayStatus(){
		if(SocialFeatures.onlineGP){
			Titulo_Confir ();
			socialNetworkID = 1;
		}else{
			SocialFeatures.loginGP ();
			StartCoroutine (checkOnline(menu[0]));
		}
	}

	public void fbStatus(){
		if(SocialFeatures.onlineFB){
			Titulo_Confir ();
			socialNetworkID = 2;
		}else{
			SocialFeatures.loginFB ();
			StartCoroutine (checkOnline(menu[0]));
		}
	}

	/// <summary>
	/// socialNetworkID 0 means no network was chosen. The coroutine's first pass runs at once while
	/// panel 4 is still open, so the icons refresh right away; Titulo_Confir then closes panel 4,
	/// and the loop ends at its next check.
	/// </summary>
	public void confirmDeslog(){
		switch (socialNetworkID) {
			case 0:
				break;
			case 1:
				SocialFeatures.logOutGP ();
				StartCoroutine (checkOnline(menu[4]));
				Titulo_Confir ();
				break;
			case 2:
				SocialFeatures.logOutFB ();
				StartCoroutine (checkOnline(menu[4]));
				Titulo_Confir ();
				break;
		}
	}

	/// <summary>
	/// Refreshes the social icons every second for as long as the given panel stays active.
	/// </summary>
	IEnumerator checkOnline(GameObject menu){
		while (menu.activeInHierarchy) {
			stateOnline ();
			yield return new WaitForSeconds (1.0f);
		}
	}

	void stateOnline(){
		if (SocialFeatures.onlineGP) {
			bGooglePlay.sprite = GPon;
		} else {
			bGooglePlay.sprite = GPoff;
		}
		if (SocialFeatures.onlineFB) {
			bFacebook.sprite = FBon;
		} else {
			bFacebook.sprite = FBoff;
		}
	}

	/// <summary>
	/// Unity holds progress at 0.9 while activation is off, so this is the ready point;
	/// cargarPrecargado later allows activation.
	/// </summary>
	IEnumerator cargarEscenaJuego(){
		carga = SceneManager.LoadSceneAsync ("1_game"); 
		carga.allowSceneActivation = false;

		bool apuntico = false;

		while (!apuntico) {
			float loadProgress = carga.progress;

			if (loadProgress >= 0.9f) {
				apuntico=true;
			}
			yield return null;
		}
		yield return carga;
	}

	/// <summary>
	/// Depends on carga having been assigned by the coroutine started in Start.
	/// </summary>
	IEnumerator cargarPrecargado(){
		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("abierto")) { 
			fadeAnimator.SetTrigger ("fade");
			GameObject.Find ("tema").GetComponent<soundtrack>().cerrar ();
			float endTime = Time.realtimeSinceStartup + 1f;
			while (Time.realtimeSinceStartup < endTime) {yield return 0;}
			carga.allowSceneActivation = true;   
		}
	}

	/// <summary>
	/// Shows panel 11 over panel 3 for two real seconds, then flips both back. The second flip is
	/// also skipped if the fade has left "abierto".
	/// </summary>
	IEnumerator MostrarNoInternetPanel(){
		toggleMenu(menu[3],menu[11]);
		float endTime = Time.realtimeSinceStartup+2.0f;
		while (Time.realtimeSinceStartup < endTime){yield return null;}
		toggleMenu(menu[3],menu[11]);
	}
}
