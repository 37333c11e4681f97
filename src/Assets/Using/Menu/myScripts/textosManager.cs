/*
 * Sets each Text to the string at the same index of ingles (idioma 0) or espanol, once at Start
 * and again on every refrescarIdioma call.
 */
using UnityEngine;
using UnityEngine.UI;

public class textosManager : MonoBehaviour {

	public Text[] textos;
	public string[] ingles;
	public string[] espanol;

	void Start () {
		refrescarIdioma ();
	}

	public void refrescarIdioma(){
		for (int i = 0; i < textos.Length; i++) {
			if (DatosImportantes.idioma == 0) {
				textos [i].text = ingles [i];
			} else {
				textos [i].text = espanol [i];
			}
		}
	}
}
