/*
 * Starts a chosen Animator state on each listed player when f_startAnim is called; ml_anim holds
 * one code per player.
 */
using System.Collections.Generic;
using UnityEngine;

public class c_anim : MonoBehaviour {
	public List<GameObject> ml_players = new List<GameObject>();
	public List<int> ml_anim = new List<int>();

	void Start () {
		
	}

	void Update () {
		
	}

	/// <summary>
	/// ml_anim needs at least as many entries as ml_players. Codes 1 to 7 map to states, e.g. 2
	/// plays car_idle_out; any other code leaves that player alone.
	/// </summary>
	public void f_startAnim () {
		int _count = ml_players.Count;
		for (int g = 0; g < _count; g++) {
			if (ml_anim [g] == 1) {
				// GetComponentInChildren also finds an Animator on the player object itself.
				ml_players [g].GetComponentInChildren<Animator> ().Play ("idle");
			}
			if (ml_anim [g] == 2) {
				ml_players [g].GetComponentInChildren<Animator> ().Play ("car_idle_out");
			}
			if (ml_anim [g] == 3) {
				ml_players [g].GetComponentInChildren<Animator> ().Play ("car_idle");
			}
			if (ml_anim [g] == 4) {
				ml_players [g].GetComponentInChildren<Animator> ().Play ("car_startin");
			}
			if (ml_anim [g] == 5) {
				ml_players [g].GetComponentInChildren<Animator> ().Play ("run");
			}
			if (ml_anim [g] == 6) {
				ml_players [g].GetComponentInChildren<Animator> ().Play ("leaving_the_room");
			}
			if (ml_anim [g] == 7) {
				ml_players [g].GetComponentInChildren<Animator> ().Play ("leaving_the_room 1");
			}
		}
	}
}
