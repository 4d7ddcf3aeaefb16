/*
 * Plays the homecoming cutscene. Awake sets each animator's starting pose, and Start tweens three
 * characters along x. When the father's tween finishes, the voiced dialogue coroutine starts and
 * then loads ride_from_home_H. Escape skips straight to that scene.
 */
using UnityEngine;
using System.Collections;
using OBTAVEL;
using DG.Tweening;
using Core;
using UnityEngine.SceneManagement;

public class C_Scene5Controll : MonoBehaviour {
	public Animator hippoAnim, georgeAnim, mamaAnim, papaAnim;


	void Awake(){
		FamilyAnimator.SetSit (mamaAnim, true);
		FamilyAnimator.SetRun (hippoAnim, true);
		FamilyAnimator.SetWalk (papaAnim, true);

		FamilyAnimator.SetWalk (georgeAnim, true);
	}

	void Start () {
		AudioController.PlaySound ("back_home");
		// The moves are linear in world x. The two 5.5-second walks end together, while hippoAnim
		// arrives after 4 s, stops running and is mirrored by negating its x scale.
		georgeAnim.transform.DOMoveX (-0.5f, 5.5f).SetEase (Ease.Linear).OnComplete (() => {
			FamilyAnimator.SetWalk (georgeAnim, false);
		});

		hippoAnim.transform.DOMoveX (7.22f, 4f).SetEase (Ease.Linear).OnComplete (() => {
			FamilyAnimator.SetRun (hippoAnim, false);
			Vector3 scale = hippoAnim.transform.localScale;
			scale.x = -scale.x;
			hippoAnim.transform.localScale = scale;
		});

		papaAnim.transform.DOMoveX (-6.5f, 5.5f).SetEase (Ease.Linear).OnComplete (StopPapaAndStartScene);

		KeyListener.OnKeyPressed += KeyListener_OnKeyPressed;
	}

	void OnDisable () {
		KeyListener.OnKeyPressed -= KeyListener_OnKeyPressed;
	}

	void KeyListener_OnKeyPressed (KeyCode key) {
		if (key == KeyCode.Escape) {
			SkipScene ();
		}
	}

	void StopPapaAndStartScene () {
		FamilyAnimator.SetWalk (papaAnim, false);
		StartCoroutine (CutsceneAction ());
	}
		
	/// <summary>
	/// Each line waits for the seconds PlayVoice returns, and a speaker's talk flag is on only
	/// during that speaker's own line. The total is the three clips plus 0.5 s.
	/// </summary>
	IEnumerator CutsceneAction () {
		yield return new WaitForSeconds (AudioController.PlayVoice ("dp - Hippy and Father bought clothes and brought them home"));

		FamilyAnimator.SetTalk (hippoAnim, true);
		yield return new WaitForSeconds (AudioController.PlayVoice ("pp - Mom, look what we have bought"));
		FamilyAnimator.SetTalk (hippoAnim, false);

		FamilyAnimator.SetTalk (mamaAnim, true);
		yield return new WaitForSeconds (AudioController.PlayVoice ("mp - Excellent"));
		FamilyAnimator.SetTalk (mamaAnim, false);

		yield return new WaitForSeconds (0.5f);

		SkipScene ();
	}

	public void SkipScene () {
		SceneLoader.SwitchToScene (Scenes.ride_from_home_H);
	}
}
