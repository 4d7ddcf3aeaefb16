/*
 * Drives the on-screen scare button. It appears when the PeppaControll in the level's first family
 * slot reports ready, and it glows while that character overlaps passers. A click notifies the
 * level, hides the pump for three seconds, then starts a timed cooldown fill. Update advances the
 * fill only while the level is not paused. When the fill completes, AfterCooldown restores the
 * pump colour and shows the glow again if an overlap arrived in the meantime. The buttonEffects
 * flag holds that overlap state through the cooldown, so the effect waits instead of being lost.
 * At level finish the button drops its collision handlers and hides.
 */
using UnityEngine;
using OBTAVEL;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class BooButton : MonoBehaviour
{
    private PeppaControll peppaControll;
    private BooParticlesControll booParticlesControll;

    private Animator _Animator;


    [Tooltip("Button parts: 0 - Smoke; 1 - Light 1; 2 - Light 2; 3 - Bootext;")]
    public List<Image> buttonParts = new List<Image>();
    private Image pumpImage;
    private bool buttonOnCooldown;
    private bool buttonEffects;

    public GameObject pumpObj;
    public Image cooldownImage;
    public float cooldownTime;
    public HelloweenRunLevel helloweenRunLevel;
    public ParticleSystem EmersionSystem;
    public ParticleSystem StartleSystem;

    /// <summary>
    /// Starts at 1 so the very first click passes the non-zero check in ClickButton. ButtonClick
    /// resets it to 0, which blocks clicks until Update counts it back up.
    /// </summary>
    private float currCooldownTime = 1.0f;

    private Color cooldownColor;

    public ParticleSystem activeParticleSystem;

    private void Awake()
    {
        _Animator = GetComponent<Animator>();
    }

    private void Start()
    {
        cooldownColor = new Color32(130, 130, 130, 255);

        peppaControll = helloweenRunLevel.familyControlls[0] as PeppaControll;
        booParticlesControll = peppaControll.GetComponent<BooParticlesControll>();
        peppaControll.OnReady += EmersionButton;
        peppaControll.OnCollision += StartEffects;
        peppaControll.OnExitCollision += StopEffects;

        helloweenRunLevel.OnFinish += Finish;

        pumpImage = pumpObj.transform.GetChild(1).GetComponent<Image>();

        RectTransform buttonRectTransform = GetComponent<RectTransform>();
        // Converts the centre of the button's rect to world space so the particle systems line up
        // with the UI button.
        Vector3 buttonTransformWorld = buttonRectTransform.TransformPoint(buttonRectTransform.rect.center);
        EmersionSystem.transform.position = buttonTransformWorld;
        StartleSystem.transform.position = buttonTransformWorld;
        activeParticleSystem.transform.position = buttonTransformWorld;
    }

    private void Update()
    {
        // Example: with cooldownTime 5, each frame adds deltaTime, so after 2.5 s the fill is 2.5
        // / 5 = 0.5. The else branch runs only once per cooldown because it clears
        // buttonOnCooldown.
        if (buttonOnCooldown == true && HelloweenRunLevel.IS_PAUSE == false)
        {
            if (currCooldownTime < cooldownTime)
            {
                currCooldownTime += Time.deltaTime;
                cooldownImage.fillAmount = currCooldownTime / cooldownTime;
            }
            else
            {
                buttonOnCooldown = false;
                cooldownImage.fillAmount = 1.0f;
                StartCoroutine(AfterCooldown());
            }
        }
    }

    public void ClickButton()
    {
        // The zero-timer check covers the three-second hidden phase. During that phase
        // buttonOnCooldown is still false but ButtonClick has already reset the timer to 0.
        if (buttonOnCooldown == false && currCooldownTime != 0 && HelloweenRunLevel.IS_PAUSE == false)
        {
            AudioController.PlaySound("Button - Click", StreamGroup.FX, 1f);
            StartCoroutine(ButtonClick());
        }
    }

    private IEnumerator ButtonClick()
    {
        currCooldownTime = 0.0f;
        cooldownImage.fillAmount = 0.0f;

        helloweenRunLevel.PressedBooButton();

        StopEffects();

        StartleSystem.Play(true);

        _Animator.SetTrigger("HideTrig");

        AudioController.PlaySound("pp - Booh", StreamGroup.FX, 1f);

        // The 0.16 s wait lets the hide trigger play before the pump object is switched off. After
        // 3 s the pump returns greyed out and Update starts filling the cooldown.
        yield return new WaitForSeconds(0.16f);

        pumpObj.SetActive(false);

        yield return new WaitForSeconds(3f);

        pumpObj.SetActive(true);
        pumpImage.color = cooldownColor;
        _Animator.SetTrigger("EmersionTrig");
        buttonOnCooldown = true;

        // An overlap that started during the hidden phase is cleared here, so the glow returns
        // only on a later enter event.
        if (buttonEffects == true)
        {
            buttonEffects = false;
            StopEffects();
        }
    }

    private IEnumerator AfterCooldown()
    {
        _Animator.SetTrigger("HideTrig");

        yield return new WaitForSeconds(0.16f);

        pumpImage.color = Color.white;
        _Animator.SetTrigger("EmersionTrig");
        if (buttonEffects == true)
        {
            StartEffects();
        }
    }

    /// <summary>
    /// Records the overlap. The effects show at once only when the button is off cooldown;
    /// otherwise AfterCooldown shows them later.
    /// </summary>
    private void StartEffects(PassersControll _null)
    {
        buttonEffects = true;

        if (buttonOnCooldown == false)
        {
            StartEffects();
        }
    }

    private void StartEffects()
    {
        activeParticleSystem.Play();
        booParticlesControll.ShowEffect();
        _Animator.SetBool("IsActive", true);
    }

    /// <summary>
    /// Defers to StopEffectsCoroutine instead of stopping at once.
    /// </summary>
    private void StopEffects(PassersControll _null)
    {
        StartCoroutine(StopEffectsCoroutine());
    }

    private void StopEffects()
    {
        activeParticleSystem.Stop();
        booParticlesControll.HideEffect();
        _Animator.SetBool("IsActive", false);
    }

    private IEnumerator StopEffectsCoroutine()
    {
        // Waits until the end of the frame and then stops the effects only if the level reports no
        // entered passers. Leaving one passer while another still overlaps therefore keeps the
        // glow on.
        yield return new WaitForEndOfFrame();

        if (helloweenRunLevel.GetCountEnteredPassers == 0)
        {
            buttonEffects = false;
            StopEffects();
        }
    }

    private void Finish()
    {
        peppaControll.OnCollision -= StartEffects;
        peppaControll.OnExitCollision -= StopEffects;
        StartCoroutine(FinishLevel());
    }

    private IEnumerator FinishLevel()
    {
        EmersionSystem.Play(true);

        _Animator.SetTrigger("HideTrig");

        yield return new WaitForSeconds(0.16f);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs on the character's ready event: it switches the Animator on and shows the pump and
    /// cooldown image with an emersion burst.
    /// </summary>
    private void EmersionButton()
    {
        _Animator.enabled = true;
        pumpObj.SetActive(true);
        cooldownImage.enabled = true;
        EmersionSystem.Play(true);

        StartEffects();
    }
}
