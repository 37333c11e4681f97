/*
 * Shows a paged bestiary of five creatures, each page drawing one sprite, a uniform scale and a
 * name, description and quote in the language held in DatosImportantes.idioma. Start fills the
 * three text tables, with row 0 in English and row 1 in Spanish, then draws entry 0. OnEnable
 * redraws the current entry, so a language switched while the panel was hidden shows on return.
 * botonSiguiente and botonAnterior move bichoActual, clamp it to 0..4 and hand it to cambiarBicho,
 * which also hides the arrow buttons at either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bestiario : MonoBehaviour {

	public Image iDibujo;
	public Transform _transform;
	public Text tNombre;
	public Text tDescri;
	public Text tCita;
	public GameObject bSiguiente;
	public GameObject bAnterior;

	/// <summary>
	/// Indexed by the same creature number as the tables, so both arrays need at least five
	/// elements set in the inspector.
	/// </summary>
	public Sprite[] dibujos;
	public float[] scales;

	private int bichoActual;
	/// <summary>
	/// First index is the language (0 or 1) and second is the creature (0..4); any other idioma
	/// value makes cambiarBicho throw.
	/// </summary>
	private string[,] nombres= new string[2,5];
	private string[,] descripiones= new string[2,5];
	private string[,] citas= new string[2,5];

	void Start () {
		nombres [0, 0] = "Ice elemental";
		nombres [0, 1] = "Jotun";
		nombres [0, 2] = "Fenrir's cub";
		nombres [0, 3] = "Abomination";
		nombres [0, 4] = "Spirit";

		nombres [1, 0] = "Elemental de hielo";
		nombres [1, 1] = "Jotun";
		nombres [1, 2] = "Progenie de Fenrir";
		nombres [1, 3] = "Abominación";
		nombres [1, 4] = "Espíritu";

		descripiones [0, 0] = "You only need one hit to kill it.";
		descripiones [0, 1] = "You need three hits to kill it.";
		descripiones [0, 2] = "Beware, it's faster than normal.";
		descripiones [0, 3] = "You can only kill it by hitting it on the back.";
		descripiones [0, 4] = "You will freeze for a short time if it touches you.";

		descripiones [1, 0] = "Sólo necesitas un golpe para eliminarlo.";
		descripiones [1, 1] = "Necesitas tres golpes para eliminarlo.";
		descripiones [1, 2] = "Ten cuidado, su velocidad es más alta de lo normal.";
		descripiones [1, 3] = "Sólo puedes eliminarlo golpeándole por la espalda.";
		descripiones [1, 4] = "Si te tocan te congelarán por un breve periodo de tiempo.";

		citas [0, 0] = "<i>\"Hundred of them rise up from the ice every day. They're unstoppable, they're Loki's pride.\"</i>";
		citas [0, 1] = "<i>\"From among the Loki's children, fear it that can shake the ground with its growl\"</i> Eyvindr Helgason, skald.";
		citas [0, 2] = "<i>\"Fenrir's cub moves as fast as icewind and as silent as the lonesome death. Don't let your guard down.\"</i>";
		citas [0, 3] = "<i>\"They're made with black magic and strands chopped by Norns. You will need a lot of courage to defeat it.\"</i>";
		citas [0, 4] = "<i>\"The spirit of the cowards harbors such bitterness that will leave you frozen\"</i>";

		citas [1, 0] = "<i>\"Surgen del hielo por cientos cada día. Son imparables, son el orgullo de Loki.\"</i>";
		citas [1, 1] = "<i>\"De entre los hijos de Loki, teme a aquel que puede hacer temblar el suelo con su gruñido\"</i> Eyvindr Helgason, bardo.";
		citas [1, 2] = "<i>\"La progenie de Fenrir se mueve rápida como el viento helado y silenciosa como la muerte en soledad. No bajes la guardia.\"</i>";
		citas [1, 3] = "<i>\"Hechos con los hilos cortados por las Nornas y magia negra, necesitarás de mucho arrojo para eliminarlos.\"</i>";
		citas [1, 4] = "<i>\"El espíritu de los cobardes alberga tal rencor que te dejará helado.\"</i>";

		bichoActual = 0;
		cambiarBicho (bichoActual);
	}

	void OnEnable(){
		cambiarBicho (bichoActual);
	}
	/// <summary>
	/// Expects n in 0..4. The scale is the same on all axes, so scales[2] = 1.5 gives a localScale
	/// of (1.5, 1.5, 1.5).
	/// </summary>
	private void cambiarBicho(int n){
		int idioma=DatosImportantes.idioma;
		iDibujo.sprite = dibujos [n];
		tNombre.text = nombres[idioma,n];
		tDescri.text = descripiones[idioma,n];
		tCita.text = citas[idioma,n];
		_transform.localScale = new Vector3 (1 * scales [n], 1 * scales [n], 1 * scales [n]);
		// Entry 4 hides next, entry 0 hides previous, and entries 1 to 3 show both. Entry 0 leaves
		// bSiguiente as it was, which works because entry 0 is reached from entry 1, where both
		// buttons are on.
		if (n == 4 && bSiguiente.activeInHierarchy) {
			bSiguiente.SetActive (false);
		} 
		if (n == 0 && bAnterior.activeInHierarchy) {
			bAnterior.SetActive (false);
		} 
		if (n > 0 && n < 4) {
			if (!bSiguiente.activeInHierarchy) {
				bSiguiente.SetActive (true);
			}
			if (!bAnterior.activeInHierarchy) {
				bAnterior.SetActive (true);
			}
		}
	}

	public void botonSiguiente(){
		// Pressing at the last entry clamps back to 4 and simply redraws it.
		bichoActual++;
		if (bichoActual > 4) {
			bichoActual=4;
		}
		cambiarBicho (bichoActual);
	}

	public void botonAnterior(){
		bichoActual--;
		if (bichoActual < 0) {
			bichoActual=0;
		}
		cambiarBicho (bichoActual);
	}
}
