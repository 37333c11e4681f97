/*
 * Runs the splash scene. Awake loads the saved language and sound settings, or picks defaults from
 * the system language, into DatosImportantes and AudioListener. When the fade animator first
 * reaches "SplashScreen", Update runs cosasDeRaldevio once and records internet reachability; that
 * call starts preloading "0_menu" without activating it. When the load is ready, the prompt shows
 * START or COMENZAR and menuLoaded turns on, so a key, click or touch plays the closing fade and
 * lets the menu activate.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using UnityEngine.SceneManagement;
using CylaLio;
using Soomla.Store;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

public class Intro_camera : MonoBehaviour {

	public Animator fadeAnimator;
	public Text texto;
	/// <summary>
	/// Static and read by menu_camera too; when true, the store, Play Games and Facebook setup is
	/// skipped.
	/// </summary>
	public static bool pruebas=false;

	private bool hechasCosasDeRaldevio=false;
	private int sonido;
	private bool menuLoaded=false;
	private string cadena;
	private AsyncOperation carga;

	void Awake(){
		sonidoEidioma ();
	}

	void Start(){
		if(!fadeAnimator.gameObject.activeInHierarchy){
			fadeAnimator.gameObject.SetActive (true);
		}
	}
		
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.Mouse0)) {
			if (menuLoaded) {
				StartCoroutine (cargarNivel ("0_menu"));
			} 
		}
		if (Input.touchCount > 0 && menuLoaded) {
			StartCoroutine (cargarNivel ("0_menu"));
		}
		if(Input.GetKeyDown (KeyCode.Escape)){
			Application.Quit ();
		}
		// The flag makes the setup run only once, and only after the splash animation state is
		// reached.
		if (!hechasCosasDeRaldevio) {
			if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("SplashScreen")) {
				hechasCosasDeRaldevio = true;
				cosasDeRaldevio ();

				if (Application.internetReachability == NetworkReachability.NotReachable) { 
					DatosImportantes.conectadoInternet = false;
				} else { 
					DatosImportantes.conectadoInternet = true;
				}
			}
		} 
	}

	/// <summary>
	/// With allowSceneActivation off, progress stops at 0.9 until activation is allowed, so the
	/// loop waits for 0.9 rather than 1. The final yield keeps the coroutine alive until
	/// cargarNivel lets the scene activate.
	/// </summary>
	IEnumerator cargarMenu(){
		carga = SceneManager.LoadSceneAsync ("0_menu"); 
		carga.allowSceneActivation = false;

		bool apuntico = false;

		while (!apuntico) {
			float loadProgress = carga.progress;
			cadena = loadProgress.ToString ("F0");

			if (loadProgress >= 0.9f) {
				apuntico=true;
			}
			yield return null;
		} 
		menuLoaded = true;
		if (DatosImportantes.idioma == 0) {
			cadena="START";
		} else {
			cadena="COMENZAR";
		}
		texto.text = cadena;
		yield return carga;
			
	}

	/// <summary>
	/// The name parameter is not read: activation uses carga from cargarMenu, so this only runs
	/// after menuLoaded. The 1.2 s wait lets the "cerrar" fade play first.
	/// </summary>
	IEnumerator cargarNivel (string name){
		fadeAnimator.SetBool ("cerrar", true); 
		yield return new WaitForSeconds (1.2f);
		carga.allowSceneActivation = true;   
	}

	/// <summary>
	/// The first launch saves idioma 1 for a Spanish system and 0 otherwise. Later launches read
	/// the saved value. A sonido of 0 means full volume and any other value mutes.
	/// </summary>
	void sonidoEidioma(){
		if (PlayerPrefs.HasKey ("idioma")) {
			DatosImportantes.idioma=PlayerPrefs.GetInt("idioma");
		} else {
			if(Application.systemLanguage == SystemLanguage.Spanish){ 
				DatosImportantes.idioma=1;
			} else {
				DatosImportantes.idioma=0;
			}
			PlayerPrefs.SetInt("idioma",DatosImportantes.idioma);
		}
		if (PlayerPrefs.HasKey ("sonido")) {
			sonido= PlayerPrefs.GetInt("sonido");
		} else {
			sonido=0;
			PlayerPrefs.SetInt("sonido",sonido);
		}
		if (sonido == 0) {
			AudioListener.volume = 1.0f;
		} else {
			AudioListener.volume = 0.0f;
		}
	}

	/// <summary>
	/// Each service sits in its own try block, so a UnityException in one only clears that
	/// service's flag and the rest still start. Ads load unless the "gjallarhorn_no_ads" balance is
	/// above zero.
	/// </summary>
	void cosasDeRaldevio() {
		StartCoroutine (cargarMenu ());
		if (pruebas == false) {
			try{
				PlayGamesPlatform.Activate();
				SocialFeatures.loginGP ();
			}catch(UnityException){
				SocialFeatures.onlineGP = false;
			}

			try{
				SoomlaStore.Initialize (new InAppFeatures());
				int balance=StoreInventory.GetItemBalance("gjallarhorn_no_ads");
				if (balance > 0) {
					InAppFeatures.QuitarAds=true;
				} else {
					InAppFeatures.QuitarAds=false;
					AdsFeatures.cargarAnuncio ();
				}
			}catch(UnityException){
				InAppFeatures.QuitarAds=false;
				AdsFeatures.cargarAnuncio ();
			}

			try {
				SocialFeatures.awakeFB ();
				if (SocialFeatures.isLoggedFB ()) {
					SocialFeatures.onlineFB = true;
				} else { 
					SocialFeatures.onlineFB = false;
				}
			}catch(UnityException){
				SocialFeatures.onlineFB = false;
			}
		}
	}
}
