/*
 * Shows a paged list of four power-ups in the same way as the creature viewer. Each page sets a
 * sprite, a uniform scale and a name, description and quote, picked by the language index in
 * DatosImportantes.idioma. Start fills the tables, row 0 English and row 1 Spanish, and draws
 * entry 0. OnEnable redraws the current entry each time the panel comes back. The two button
 * handlers step powActual within 0..3 and redraw through cambiarPow.
 */
using UnityEngine;
using UnityEngine.UI;

public class MostradorPwUps : MonoBehaviour {

	public Image iDibujo;
	public Transform _transform;
	public Text tNombre;
	public Text tDescri;
	public Text tCita;
	public GameObject bSiguiente;
	public GameObject bAnterior;

	/// <summary>
	/// Both arrays share the entry index, so each needs at least four elements.
	/// </summary>
	public Sprite[] dibujos;
	public float[] scales;

	private int powActual;
	/// <summary>
	/// Indexed as [language, power-up]: language 0 or 1, power-up 0..3.
	/// </summary>
	private string[,] nombres= new string[2,4];
	private string[,] descripiones= new string[2,4];
	private string[,] citas= new string[2,4];

	void Start () {
		nombres [0, 0] = "Gungnir";
		nombres [0, 1] = "Mjolnir";
		nombres [0, 2] = "Mead";
		nombres [0, 3] = "Valkyrie's horn";

		nombres [1, 0] = "Gungnir";
		nombres [1, 1] = "Mjolnir";
		nombres [1, 2] = "Hidromiel";
		nombres [1, 3] = "Cuerno de las valquirias";

		descripiones [0, 0] = "Use it to kill all enemies on screen.";
		descripiones [0, 1] = "Use it to kill all enemies in front of you.";
		descripiones [0, 2] = "Increases the score you get for a short time.";
		descripiones [0, 3] = "Decreases the blood rune size.";

		descripiones [1, 0] = "Úsala para eliminar a todos los enemigos en pantalla.";
		descripiones [1, 1] = "Úsala para eliminar a los enemigos delante de ti.";
		descripiones [1, 2] = "Aumenta durante un breve periodo de tiempo la puntuación que consigues.";
		descripiones [1, 3] = "Reduce el tamaño de la runa de sangre.";

		citas [0, 0] = "<i>\"The spear pierced the sky bringing hope to the mortals and pain to all those beasts\"</i> Förtvivlan och smärt, nordic saga.";
		citas [0, 1] = "<i>\"Crafted with the best dwarven metal. There is no better weapon to avenge widows and orphans.\"</i>";
		citas [0, 2] = "<i>\"Distilled from the blood of Kvasir, only the best warriors will know how to control the rage that gives you.\"</i>";
		citas [0, 3] = "<i>\"When you hear this horn, your death is likely to be near.\"</i>";

		citas [1, 0] = "<i>\"La lanza surcó el cielo trayendo la esperanza para los mortales y dolor para todas esas bestias\"</i> Förtvivlan och smärt, saga nórdica.";
		citas [1, 1] = "<i>\"Creado con el mejor metal de los enanos. No hay arma mejor para vengar a viudas y huérfanos.\"</i>";
		citas [1, 2] = "<i>\"Destilada de la sangre de Kvasir, sólo los mejores guerreros sabrán controlar la rabia que proporciona.\"</i>";
		citas [1, 3] = "<i>\"Cuando oigas este cuerno, es probable que tu muerte esté cerca. Lucha con más fuerza para alcanzar el Valhalla.\"</i>";

		powActual = 0;
		cambiarPow (powActual);
	}

	void OnEnable(){
		cambiarPow (powActual);
	}
	/// <summary>
	/// n must lie in 0..3 and idioma in 0..1, or the array access throws. All three scale axes get
	/// scales[n].
	/// </summary>
	private void cambiarPow(int n){
		int idioma=DatosImportantes.idioma;
		iDibujo.sprite = dibujos [n];
		tNombre.text = nombres[idioma,n];
		tDescri.text = descripiones[idioma,n];
		tCita.text = citas[idioma,n];
		_transform.localScale = new Vector3 (1 * scales [n], 1 * scales [n], 1 * scales [n]);
		// Entry 3 hides next, entry 0 hides previous, and 1 and 2 show both. Entry 0 relies on
		// entry 1 having already turned bSiguiente on.
		if (n == 3 && bSiguiente.activeInHierarchy) {
			bSiguiente.SetActive (false);
		} 
		if (n == 0 && bAnterior.activeInHierarchy) {
			bAnterior.SetActive (false);
		} 
		if (n > 0 && n < 3) {
			if (!bSiguiente.activeInHierarchy) {
				bSiguiente.SetActive (true);
			}
			if (!bAnterior.activeInHierarchy) {
				bAnterior.SetActive (true);
			}
		}
	}

	public void botonSiguiente(){
		powActual++;
		// Clamping after the step means a press at the end just redraws the same entry.
		if (powActual > 3) {
			powActual=3;
		}
		cambiarPow (powActual);
	}

	public void botonAnterior(){
		powActual--;
		if (powActual < 0) {
			powActual=0;
		}
		cambiarPow (powActual);
	}
}
