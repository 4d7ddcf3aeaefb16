/*
 * Runs the Halloween runner level. Start puts the car's Peppa controller into family slot 0 and
 * starts StartRunner. StartRunner waits for scene loading, links Peppa's readiness to the passer
 * spawner, and after the car hides subscribes to Peppa's collision events and turns on scrolling.
 * Passers touching Peppa are kept in a list. The Boo button, or a tap on a listed passer, startles
 * the family, makes each listed passer react and drop candy, and clears the list. FinishLevel
 * plays a timed finale and then switches scene.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

using OBTAVEL;
using OBTAVEL.SceneManagement;

public class HelloweenRunLevel : MonoBehaviour
{
    public delegate void HelloweenRuner();
    public event HelloweenRuner OnFinish;

    /// <summary>
    /// These static flags are read by other classes: GLOBAL_SCROLLING drives background motion and
    /// passer walking direction, and IS_PAUSE decides whether the spawner resumes.
    /// </summary>
    public static bool IS_PAUSE,GLOBAL_SCROLLING = false;
    /// <summary>
    /// This is the index of the newest family member in play; loops cover indices 0 to numberWave,
    /// so it must stay below familyControlls.Count.
    /// </summary>
    public byte numberWave { get; set; }
    public int GetCountEnteredPassers { get { return passersEntered.Count; } }
    bool gameFinished;
    public LayerMask touchLayers;

    [Space(3)]
    public DropCandys dropCandys;
    public BooTextControll booTextControll;
    public BooButton booButton;

    [Header("Family. Read tooltip.")]
    [Tooltip("Famili id: 0 - Peppe(Empty); 1 - George; 2 - Mama; 3 - Papa;")]
    public List<CharacterControll> familyControlls = new List<CharacterControll>();
    public Transform familyParent;

    List<PassersControll> passersEntered = new List<PassersControll>();
    CarControll carControll;

    /// <summary>
    /// This is a fixed buffer for non-allocating raycasts, so at most five overlapping hits are
    /// seen per tap.
    /// </summary>
    private readonly RaycastHit2D[] hitInfo = new RaycastHit2D[5];

    public MenuButton menuButton;

    [Header("Final values")]
    public GameObject FinalPump;
    public ParticleSystem candyFireworks;

    void Start()
    {
        AudioController.PlayMusic("HalloweenMusic", 0.6f, true);

        carControll = GameObject.FindWithTag("Car").GetComponent<CarControll>();  
        // The inspector entry in slot 0 is replaced with the car's Peppa, and later code casts
        // slot 0 to PeppaControll.
        familyControlls[0] = carControll.peppaControll;
        numberWave = 0;

        ScrollingBackground.GLOBAL_TIME = 0;
        StartCoroutine(StartRunner());
        PauseManager.OnPauseChange += PauseGame;
    }

    void OnDestroy()
    {
        PauseManager.OnPauseChange -= PauseGame;
    }

    void Update()
    {
        // Time advances only while scrolling and before the finale, so backgrounds hold still
        // during pause, after a Boo press and at the end.
        if (!gameFinished && GLOBAL_SCROLLING)
        {
            ScrollingBackground.GLOBAL_TIME += Time.deltaTime;
        }
        OnTouchScreanUpdate();

    }

    public void SpawnNewMemberFamily()
    {
        // Each member up to and including the new one is moved by the new member's
        // rangeChangePosition, except slot 3, which gets 0. For example, with numberWave 2, slots
        // 0 to 2 all move by slot 2's range.
        for (int i = 0; i < numberWave+1; i++)
            if(i == 3) 
                familyControlls[i].ChangePosition(0);
            else
                familyControlls[i].ChangePosition(familyControlls[numberWave].rangeChangePosition);

        familyControlls[numberWave].Spawn();

        booTextControll.IncreaseSize(familyControlls[numberWave].rangeChangePosition);
    }

    public void PressedBooButton()
    {
        GLOBAL_SCROLLING = false;

        for (int i = 0; i < numberWave + 1; i++)
        {
            familyControlls[i].Startle();
        }

        booTextControll.PlayParticle();

        // With nobody in range, a press only startles the family and plays the particle.
        if (passersEntered.Count == 0)
            return;

        // Each listed passer reacts and drops candy at its current x.
        foreach (var passer in passersEntered)
        {
            passer.Funk();
            dropCandys.DropNewCandys(passer.GetXPosition);
        }

        // Later exit events for these passers then find nothing to remove.
        passersEntered.Clear();
        AudioController.PlaySound("laugh3", StreamGroup.FX);
    }

    public void FinishLevel()
    {
        StartCoroutine(FinalCoroutine());
    }

    public void PauseGame(bool isPause)
    {
        IS_PAUSE = isPause;

        // Unpausing turns scrolling on whatever its state was before the pause.
        GLOBAL_SCROLLING = !isPause;

        foreach (var character in familyControlls)
            character.GetComponent<Animator>().enabled = !isPause;

        // This needs a PassersSpawn component on the same GameObject.
        GetComponent<PassersSpawn>().PauseGame(isPause);
    }

    void PassersEnter(PassersControll passer)
    {
        passersEntered.Add(passer);
        passer.SetOutline(true);
    }
    void PassersExit(PassersControll passer)
    {
        passersEntered.Remove(passer);
        passer.SetOutline(false);
    }

    void OnTouchScreanUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 startPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction makes this a point test at the tap, filtered by touchLayers.
            int raycastCount = Physics2D.RaycastNonAlloc(startPosition, Vector2.zero, hitInfo, 20f, touchLayers);
            if (raycastCount > 0)
            {
                bool isFollow = false;


                for (int i = 0; i < raycastCount; i++)
                {
                    // Only one candy is picked up per tap; a later candy hit fails the passer tag
                    // check.
                    if (!isFollow && hitInfo[i].collider.CompareTag("Candy"))
                    {
                        hitInfo[i].collider.GetComponent<DropedCandy>().PickUp();
                        isFollow = true;
                    }
                    else if (passersEntered.Count > 0 && hitInfo[i].collider.CompareTag("Passers"))
                    {
                        // Passers are matched by GameObject name, so names must be distinct; a
                        // match presses the Boo button and ends the scan.
                        foreach (var passer in passersEntered)
                            if (passer.gameObject.name == hitInfo[i].collider.gameObject.name)
                            {
                                booButton.ClickButton();
                                return;
                            }
                    }
                }
            }
        }
    }

    IEnumerator StartRunner()
    {
        while (SceneLoaderBase.IsLoadingLevel())
            yield return null;

        PeppaControll tempPeppa = familyControlls[0] as PeppaControll;
        // The spawner starts only once Peppa reports ready.
        tempPeppa.OnReady += GetComponent<PassersSpawn>().Activation;
        yield return new WaitForSeconds(4f);
        // Peppa's talk animation runs for the duration that PlaySound returns.
        StartCoroutine(TalkPeppe(AudioController.PlaySound("pp - When a person is beside, tap the button", StreamGroup.VOICE)));
        tempPeppa.transform.SetParent(familyParent, true);
        tempPeppa.Init();
        yield return new WaitForSeconds(1f);
        carControll.HideCar();

        // Collision tracking starts only after the car hides, so passers touched earlier are not
        // listed.
        tempPeppa.OnCollision += PassersEnter;
        tempPeppa.OnExitCollision += PassersExit;
        GLOBAL_SCROLLING = true;
    }

    IEnumerator FinalCoroutine()
    {
        gameFinished = true;
        GLOBAL_SCROLLING = false;

        foreach (var controll in familyControlls)
            controll.Finish();

        // OnFinish fires 2 seconds after every member's Finish call.
        yield return new WaitForSeconds(2f);

        if (OnFinish != null)
            OnFinish();

        // Disabling the spawner stops its Update, so no further passers spawn.
        GetComponent<PassersSpawn>().enabled = false;
        FinalPump.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        AudioController.PlaySound("boom2", StreamGroup.FX);
        yield return new WaitForSeconds(1f);
        candyFireworks.Play();

        yield return new WaitForSeconds(1.5f);

        AudioController.PlaySound("kidsShortLaughter", StreamGroup.FX);

        yield return new WaitForSeconds(1.5f);
        PeppaControll pepaControl = familyControlls[0] as PeppaControll;
        pepaControl.GoToFinal();

        // The waits add up to 7.5 seconds (2 + 1.5 + 1 + 1.5 + 1.5) before the scene switch.
        SceneLoader.SwitchToScene(Scenes.FinalHelloween);
    }

    public IEnumerator TalkPeppe(float delay)
    {
        AnimatorControll peppeAnimator = familyControlls[0].GetComponent<AnimatorControll>();
        peppeAnimator.SetTalk(true);
        yield return new WaitForSeconds(delay);
        peppeAnimator.SetTalk(false);
    }
}
