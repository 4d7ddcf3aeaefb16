/*
 * Plays the opening cutscene. Awake seats three family animators and gives each a random cycle
 * offset. Start picks a costume number from 41 to 47 that differs from the last stored one. It
 * saves the number to a static on C_Scene3Controll and to PlayerPrefs, dresses the hippo in it,
 * and starts a dialogue coroutine timed by voice clips. Both the end of the dialogue and Escape,
 * through a key listener added in Start and removed in OnDisable, load the ride_from_shop scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using OBTAVEL;
using Core;

public class C_Scene1Controll : MonoBehaviour {

    public Animator hippoAnim, georgeAnim, mamaAnim, papaAnim;
    public Transform thinkCloud;
    public C_ClosePattern hippoClothes;

    void Awake()
    {
        Core.FamilyAnimator.SetRandomOffsetCycles(papaAnim);
        Core.FamilyAnimator.SetRandomOffsetCycles(mamaAnim);
        Core.FamilyAnimator.SetRandomOffsetCycles(georgeAnim);

        Core.FamilyAnimator.SetSit(papaAnim, true);
        Core.FamilyAnimator.SetSit(mamaAnim, true);
        Core.FamilyAnimator.SetSit(georgeAnim, true);
    }

	void Start () {
		OBTAVEL.AudioController.PlayMusic("GameBackgroundNew", 0.5f, true);

		// The integer Range excludes its upper bound, so rnd lies in 41 to 47.
		int rnd = UnityEngine.Random.Range(41, 48); 
		if(PlayerPrefs.GetInt("NumSuit") == rnd)
        {
			// This shift keeps the range and avoids repeating the stored costume: 47 becomes 46,
			// and 44 becomes 45.
			rnd = (rnd < 47) ? rnd+1 : rnd-1;
		}
		C_Scene3Controll.mv_need_suit = rnd; PlayerPrefs.SetInt("NumSuit", rnd);
		hippoClothes.f_DressPattern(C_Scene3Controll.mv_need_suit);
		C_Scene3Controll._win = false;
		PlayerPrefs.SetString("LastScene", "Scene1");
        StartCoroutine(CutsceneAction());
        KeyListener.OnKeyPressed += OnPressKey;
	}

	void OnDisable() {
		KeyListener.OnKeyPressed -= OnPressKey;
	}

	void OnPressKey(KeyCode key) {
		if (key == KeyCode.Escape) {
			SkipScene();
        }
    }

    IEnumerator CutsceneAction()
    {
        // Each step waits for the value PlayVoice returns, so the next line starts when that
        // clip's time is up.
        yield return new WaitForSeconds(AudioController.PlayVoice("dp - Helloween is tomorrow"));

        hippoAnim.SetTalk(true);

        yield return new WaitForSeconds(AudioController.PlayVoice("pp - We are going to Halloween Party tomorrow"));

        yield return new WaitForSeconds(AudioController.PlayVoice("pp - I will be"));

        thinkCloud.gameObject.SetActive(true);
        thinkCloud.DOScale(new Vector3(1.7f, 1.7f, 1), 0.25f).SetEase(Ease.OutBack);
        // The clip name is built from the chosen number, for example "pp - 44".
        yield return new WaitForSeconds(AudioController.PlayVoice("pp - " + C_Scene3Controll.mv_need_suit));

        hippoAnim.SetTalk(false);
        mamaAnim.SetTalk(true);
        yield return new WaitForSeconds(AudioController.PlayVoice("mp - Okay, Hippy"));

        mamaAnim.SetTalk(false);
        // The cloud shrinks and deactivates when the tween completes, while the dialogue goes on
        // without waiting for it.
        thinkCloud.DOScale(Vector3.zero, 0.5f).OnComplete(() =>
        {
            thinkCloud.gameObject.SetActive(false);
        });

        papaAnim.SetTalk(true);
        yield return new WaitForSeconds(AudioController.PlayVoice("pp - go for the costumes now"));

        papaAnim.SetTalk(false);

        yield return new WaitForSeconds(0.5f);

        SkipScene();
    }

    public void SkipScene() {
        OBTAVEL.SceneLoader.SwitchToScene(OBTAVEL.Scenes.ride_from_shop);
    }

}
