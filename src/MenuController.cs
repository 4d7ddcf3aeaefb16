/*
 * Runs the main menu. Start begins looping music, dresses the C_ClosePattern character with a
 * random pattern from 41 to 47, and starts an endless cheering loop. Each Play button sets the
 * difficulty, logs the choice, stores the age mode 2 or 5 in static currentGameMode and loads the
 * living room.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using OBTAVEL;

public class MenuController : MonoBehaviour {
	public static int currentGameMode = 0;

	public C_ClosePattern mv_peppa;
	public Animator georgeAnim, hippoAnim;
	public RectTransform logoTran;

	// Use this for initialization
	void Start () {
		AudioController.PlayMusic ("GameBackgroundNew", 0.5f, true);
		mv_peppa.f_DressPattern (Random.Range (41, 48));
		StartCoroutine ("StartAction");
	}

	IEnumerator StartAction () {
		yield return new WaitForSeconds (1f);

		logoTran.DOAnchorPos (Vector2.zero, 1.5f).SetEase (Ease.InOutElastic);

		yield return new WaitForSeconds (0.5f);

		// Never exits: one trigger, then 0.5 s, the other trigger, then 5 s, so each character
		// cheers every 5.5 seconds.
		while (true) {
			hippoAnim.SetTrigger ("JoyTrigg");

			yield return new WaitForSeconds (0.5f);

			georgeAnim.SetTrigger ("JoyTrigg");

			yield return new WaitForSeconds (5f);
		}
	}

	public void Play2plus () {
		C_Scene3Controll.level = C_Enums.Level.Easy;
		AnalyticsManager.LogEvent (AnalyticsEvents.ui_click, "Choice2plusYears");
		currentGameMode = 2;
		SceneLoader.SwitchToScene (Scenes.LivingRoom);
	}

	public void Play5plus () {
		C_Scene3Controll.level = C_Enums.Level.Hard;
		AnalyticsManager.LogEvent (AnalyticsEvents.ui_click, "Choice5plusYears");
		currentGameMode = 5;
		SceneLoader.SwitchToScene (Scenes.LivingRoom);
	}
}
