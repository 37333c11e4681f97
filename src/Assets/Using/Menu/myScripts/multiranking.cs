/*
 * On start, sets Database.delMenu and asks the sibling Database component for player scores.
 */
using UnityEngine;

public class multiranking : MonoBehaviour {

	void Start () {
		Database.delMenu = true;
		GetComponent<Database> ().getPlayersScores();
	}
}
