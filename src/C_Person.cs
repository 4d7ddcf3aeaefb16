/*
 * Drives a character's Animator from C_Enums.Action values. The Animation property looks up the
 * Animator each time it is read, and f_Animation maps each action to one Animator parameter: a
 * bool for most actions and an integer for waving.
 */
using UnityEngine;
public class C_Person : MonoBehaviour {
	/// <summary>
	/// 0 means the Animator sits on the first child; any other value uses the Animator on this
	/// object.
	/// </summary>
	public int id_anim;
	public Animator Animation {
		get {
			if (id_anim == 0) {
				return transform.GetChild (0).GetComponent<Animator> ();
			} else {
				return transform.GetComponent<Animator> ();
			}
		}
	}
	public void f_PeppaRun() {
		Animation.SetBool ("run", true);
	}
	/// <summary>
	/// Each call changes only the parameter of the given action, so turning one on does not clear
	/// others already set.
	/// </summary>
	public void f_Animation(C_Enums.Action action, bool enabled) {
		switch (action) {
		case C_Enums.Action.Idle:
			if (enabled) {
				Animation.SetBool ("idle", true);
			} else {
				Animation.SetBool ("idle", false);
			}
			break;
		case C_Enums.Action.Jump:
			if (enabled) {
				Animation.SetBool ("jump", true);
			} else {
				Animation.SetBool ("jump", false);
			}
			break;
		case C_Enums.Action.Run:
			if (enabled) {
				Animation.SetBool ("run", true);
			} else {
				Animation.SetBool ("run", false);
			}
			break;
		// Down, Walk and SitTalk use parameter names that differ from the enum name: go_down, go
		// and sit_talk.
		case C_Enums.Action.Down:
			if (enabled) {
				Animation.SetBool ("go_down", true);
			} else {
				Animation.SetBool ("go_down", false);
			}
			break;
		case C_Enums.Action.Joy:
			if (enabled) {
				Animation.SetBool ("joy", true);
			} else {
				Animation.SetBool ("joy", false);
			}
			break;
		case C_Enums.Action.Talk:
			if (enabled) {
				Animation.SetBool ("talk", true);
			} else {
				Animation.SetBool ("talk", false);
			}
			break;
		case C_Enums.Action.Walk:
			if (enabled) {
				Animation.SetBool ("go", true);
			} else {
				Animation.SetBool ("go", false);
			}
			break;
		case C_Enums.Action.Stay:
			if (enabled) {
				Animation.SetBool ("stay", true);
			} else {
				Animation.SetBool ("stay", false);
			}
			break;
		case C_Enums.Action.Waving:
			if (enabled) {
				// Random.Range with ints excludes the upper bound, so id is 0 or 1, giving waving
				// 1 or 2 with even odds.
				int id = Random.Range (0, 2);
				if (id == 0) {
					Animation.SetInteger ("waving", 1);
				} else {
					Animation.SetInteger ("waving", 2);
				}
			} else {
				// Disabling sets the same integer parameter back to 0.
				Animation.SetInteger ("waving", 0);
			}
			break;
		case C_Enums.Action.Sit:
			if (enabled) {
				Animation.SetBool ("sit", true);
			} else {
				Animation.SetBool ("sit", false);
			}
			break;
		case C_Enums.Action.SitTalk:
			if (enabled) {
				Animation.SetBool ("sit_talk", true);
			} else {
				Animation.SetBool ("sit_talk", false);
			}
			break;
		default:
			break;
		} 
	}
}
