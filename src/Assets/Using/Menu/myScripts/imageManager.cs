/*
 * Sets each image's sprite to the entry at the same index in ingles when DatosImportantes.idioma
 * is 0, otherwise in espanol.
 */
using UnityEngine;
using UnityEngine.UI;

public class imageManager : MonoBehaviour {

	public Image[] imagenes;
	public Sprite[] ingles;
	public Sprite[] espanol;

	public void refrescarImages(){
		for (int i = 0; i < imagenes.Length; i++) {
			if (DatosImportantes.idioma == 0) {
				imagenes [i].sprite = ingles [i];
			} else {
				imagenes [i].sprite = espanol [i];
			}
		}
	}
}
