using UnityEngine;
using OBTAVEL;

/// <summary>
/// Scene 3, inside the shop: the costume Hippo asked for opens the cash box. Its statics carry the
/// chosen costume, the win and the level across the other scenes.
/// </summary>
public class C_Scene3Controll : MonoBehaviour {
	public static int mv_need_suit;
	public static bool _win;
	public static C_Enums.Level level;

	void Start () {
		// C_Scene4Controll reads this to tell the way back from the shop from the first trip.
		PlayerPrefs.SetString ("LastScene", "Scene3");
	}

	/// <summary>
	/// Called by each costume button with its number; any other costume than the one asked for
	/// does nothing.
	/// </summary>
	public void f_ChooseSuit (int suit) {
		if (suit == mv_need_suit) {
			_win = true;
			SceneLoader.SwitchToScene (Scenes.cashbox);
		}
	}
}
