/*
 * Stores and lists the online ranking in a MariaDB table through MySqlConnector, opening a new
 * connection for each call. insertPlayerScore adds a row, keeps its generated id and then calls
 * getPlayersScores. getPlayersScores fills the nombres and puntos rows with the best scores,
 * highest first, ties by lower id. A row turns colorNuevo only when delMenu is false and its id is
 * the one just inserted.
 */
using UnityEngine;
using UnityEngine.UI;
using MySqlConnector;

// El ranking online, en MariaDB (el esquema está en ranking.sql)
public class Database : MonoBehaviour {

	/// <summary>
	/// Static, so its value is shared by every Database object, and while it is true no row is
	/// highlighted.
	/// </summary>
	public static bool delMenu = true;

	public string conexion = "Server=localhost;Database=gjallarhorn;User ID=gjallarhorn;Password=gjallarhorn";
	public Text[] nombres;
	public Text[] puntos;
	public Color colorNuevo = Color.red;

	/// <summary>
	/// Stays -1 until insertPlayerScore succeeds in this object, so before that no row can match
	/// it.
	/// </summary>
	private long idNuevo = -1;

	public void insertPlayerScore(string nombre, int puntuacion){
		using (MySqlConnection con = new MySqlConnection (conexion)) {
			con.Open ();
			MySqlCommand cmd = new MySqlCommand ("INSERT INTO ranking (nombre, puntos) VALUES (@nombre, @puntos)", con);
			cmd.Parameters.AddWithValue ("@nombre", nombre);
			cmd.Parameters.AddWithValue ("@puntos", puntuacion);
			cmd.ExecuteNonQuery ();
			idNuevo = cmd.LastInsertedId;
		}
		getPlayersScores ();
	}

	public void getPlayersScores(){
		using (MySqlConnection con = new MySqlConnection (conexion)) {
			con.Open ();
			MySqlCommand cmd = new MySqlCommand ("SELECT id, nombre, puntos FROM ranking ORDER BY puntos DESC, id LIMIT @filas", con);
			// The query asks for one row per name slot, so puntos must have at least as many
			// entries as nombres.
			cmd.Parameters.AddWithValue ("@filas", nombres.Length);
			using (MySqlDataReader filas = cmd.ExecuteReader ()) {
				for (int i = 0; i < nombres.Length; i++) {
					// With fewer rows in the table than slots, the remaining slots are set to
					// empty text in white.
					bool hay = filas.Read ();
					nombres [i].text = hay ? filas.GetString (1) : string.Empty;
					puntos [i].text = hay ? filas.GetInt32 (2).ToString () : string.Empty;
					Color color = (hay && !delMenu && filas.GetInt64 (0) == idNuevo) ? colorNuevo : Color.white;
					nombres [i].color = color;
					puntos [i].color = color;
				}
			}
		}
	}
}
