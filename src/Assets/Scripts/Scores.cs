/*
 * Runs when the score scene starts. It saves the player's name and total score through the
 * Database component, uploads the total through SocialFeatures, and starts loading the menu scene
 * in the background with activation held back. Escape or volver plays the fade, then lets that
 * preloaded menu activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CylaLio;
using System.Collections.Generic;

public class Scores : MonoBehaviour {

	public Animator fadeAnimator;

	AsyncOperation carga = null;
	
	void Start ()
	{
		Database.delMenu = false;
		GetComponent<Database>().insertPlayerScore (DatosImportantes.nombre, DatosImportantes.scoreTotal);
		CylaLio.SocialFeatures.uploadScore(DatosImportantes.scoreTotal); 

		StartCoroutine(cargarEscenaSiguiente());
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			volver();
	}

	public void volver ()
	{
		StartCoroutine(cargarPrecargado());
	}

	IEnumerator cargarEscenaSiguiente()
	{	
		carga = SceneManager.LoadSceneAsync("0_menu");
		// While activation is held, Unity stops progress at 0.9, so 0.9 is the ready point the
		// loop waits for.
		carga.allowSceneActivation = false;

		bool apuntico = false;
	
		while (!apuntico)
		{
			float loadProgress = carga.progress;
			
			if (loadProgress >= 0.9f)
				apuntico = true;
			
			yield return null;
		}

		yield return carga;
	}

	IEnumerator cargarPrecargado()
	{
		// This only acts from the open fade state. carga must already have been set by
		// cargarEscenaSiguiente.
		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("abierto"))
		{
			fadeAnimator.SetTrigger("fade");

			var endTime = Time.realtimeSinceStartup + 1f;
			
			while (Time.realtimeSinceStartup < endTime) 
			{
				yield return 0;
			}

			carga.allowSceneActivation = true;
		}
	}
}
