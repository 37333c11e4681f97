/*
 * Static fields, so their values outlast scene changes. textosManager and imageManager read
 * idioma: 0 selects English and any other value selects Spanish.
 */
using UnityEngine;

// Los datos que comparten las escenas
public static class DatosImportantes {

	public static int idioma = 0;
	public static bool conectadoInternet = false;
	public static string nombre = "Heimdall";
	public static int scoreActual = 0;
	public static int scoreTotal = 0;
	public static float timer = 0.0f;
	public static int kills = 0;
	public static int comboMax = 0;
	public static int[] enemigosMatados = new int[5];
	public static int[] powerUpsUsados = new int[4];
	public static bool hePerdidoElComboAlMenosUnaVez = false;
}
