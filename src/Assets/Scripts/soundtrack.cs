using UnityEngine;
using System.Collections;

// Sube y baja el tema de la escena; en tiempo real, que el HUD lo cierra con el juego parado
public class soundtrack : MonoBehaviour {

	public float duracion = 1.0f;
	private AudioSource musica;

	void Awake(){
		musica = GetComponent<AudioSource> ();
	}

	public void abrir(){
		StopAllCoroutines ();
		musica.volume = 0.0f;
		musica.Play ();
		StartCoroutine (fundir (1.0f));
	}

	public void cerrar(){
		StopAllCoroutines ();
		StartCoroutine (fundir (0.0f));
	}

	IEnumerator fundir(float destino){
		float origen = musica.volume;
		float t = 0.0f;
		while (t < duracion) {
			t += Time.unscaledDeltaTime;
			musica.volume = Mathf.Lerp (origen, destino, t / duracion);
			yield return null;
		}
		if (destino == 0.0f) {
			musica.Stop ();
		}
	}
}
