/*
 * Runs the final scene as a timed coroutine: it finds the Player-tagged object, plays fireworks,
 * sets StartleBool on every Animator under parentsTran, then plays laughter and two more fireworks
 * before switching to LivingRoom about seven seconds later. Destroying this component also
 * destroys the player object.
 */
using UnityEngine;
using System.Collections;
using OBTAVEL;
using OBTAVEL.SceneManagement;

public class HelloweenFinalLevel : MonoBehaviour {
    GameObject peppaObject;
    public Transform parentsTran;

	void Start () {
        StartCoroutine(FinalCoroutine());
	}

    void OnDestroy()
    {
        if (peppaObject == null)
        {
            // Looks the player up here when it was not stored yet, for example if this is
            // destroyed before Start runs.
            peppaObject = GameObject.FindWithTag("Player");
        }
        Destroy(peppaObject);
    }

    public void SkipeScene()
    {
        SceneLoader.SwitchToScene(Scenes.LivingRoom);
    }

    private void SetStartleParents()
    {
        // GetComponentsInChildren also includes an Animator on parentsTran itself.
        Animator[] parentsAnim = parentsTran.GetComponentsInChildren<Animator>();
        foreach (var i in parentsAnim)
        {
            i.SetBool("StartleBool", true);
        }
    }

    private IEnumerator FinalCoroutine()
    {
        peppaObject = GameObject.FindWithTag("Player");

        AudioController.PlaySound("fireworks", StreamGroup.FX);

        SetStartleParents();

        yield return null;

        AudioController.PlaySound("kidsShortLaughter", StreamGroup.FX);

        yield return new WaitForSeconds(3);

        AudioController.PlaySound("fireworks", StreamGroup.FX);

        yield return new WaitForSeconds(3);

        AudioController.PlaySound("fireworks", StreamGroup.FX);

        yield return new WaitForSeconds(1);

        SkipeScene();
    }
}
