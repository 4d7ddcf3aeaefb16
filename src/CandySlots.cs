/*
 * Fills a row of candy slots as candies are picked up and moves the level to the next wave each
 * time the row is full. EmersionSlots, started by the character's ready event, gathers the slot
 * images and animations. It also keeps the first slot's sprite at that moment as the empty-slot
 * sprite. When a row fills, CheckWaveStatus raises the wave number, swaps the family head icon,
 * spawns the next member and clears the slots one at a time. The full row after wave three
 * finishes the level.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class CandySlots : MonoBehaviour
{
    private List<Image> slotsImage = new List<Image>();
    private List<Animation> slotsAnimation = new List<Animation>();
    public HelloweenRunLevel helloweenRunLevel;
    public Animation pepeIconAnimation;
    private Animation familyIconAnimation;
    public GameObject georgeHead;
    public GameObject mamaHead;
    public GameObject papaHead;
    public GameObject finalPump;
    private Sprite freeSprite;
    /// <summary>
    /// Counts pick-ups in the current wave. It goes back to zero when a wave completes, and the row
    /// size held in maxAmountCandy ends the wave.
    /// </summary>
    private byte currAmountCandy;
    private byte maxAmountCandy;

    private void Start()
    {
        PeppaControll peppaControll = helloweenRunLevel.familyControlls[0] as PeppaControll;
        peppaControll.OnReady += EmersionOnPeppaReady;
        DropedCandy.OnPickUp += PickUpCandy;
    }

    private void OnDestroy()
    {
        DropedCandy.OnPickUp -= PickUpCandy;
    }

    private void PickUpCandy(Sprite spriteCandy)
    {
        // Once CheckWaveStatus has pushed the wave past 3 with the finishing row, any later
        // pick-ups are ignored.
        if (helloweenRunLevel.numberWave > 3) return;
        
        currAmountCandy++;
        // The count is 1-based, so the nth candy of a wave fills slot n − 1.
        slotsImage[currAmountCandy-1].sprite = spriteCandy;

        slotsAnimation[currAmountCandy-1].Play();

        if (currAmountCandy == maxAmountCandy)
        {
            CheckWaveStatus();
        }
    }

    private void CheckWaveStatus()
    {
        helloweenRunLevel.numberWave++;
        // Waves step from 0 to 1 (georgeHead swapped for mamaHead), 1 to 2 (mamaHead for papaHead)
        // and 2 to 3 (papaHead for finalPump). Going from 3 to 4 hides the slots and the family
        // icon and finishes the level without spawning or clearing.
        switch (helloweenRunLevel.numberWave)
        {
            case 1:
                georgeHead.SetActive(false);
                mamaHead.SetActive(true);
                break;

            case 2:
                mamaHead.SetActive(false);
                papaHead.SetActive(true);
                break;

            case 3:
                papaHead.SetActive(false);
                finalPump.SetActive(true);
                break;

            default:
                for (int i = 0; i < slotsImage.Count; i++)
                {
                    slotsImage[i].enabled = false;
                }
                familyIconAnimation.gameObject.SetActive(false);
                helloweenRunLevel.FinishLevel();
                return;
        }

        helloweenRunLevel.SpawnNewMemberFamily();

        // Reset before ClearSlots runs, so candies picked up while the slots clear fill from slot
        // 0 again.
        currAmountCandy = 0;
        StartCoroutine(ClearSlots());
    }

    private IEnumerator ClearSlots()
    {
        pepeIconAnimation.Play();

        yield return new WaitForSeconds(0.1f);

        // The loop start is read after the 0.1 s wait, so slots refilled in that time are not
        // replayed. The check below reads the count again after each 0.2 s step.
        for (int i = currAmountCandy; i < slotsImage.Count; i++)
        {
            slotsAnimation[i].Play();
            yield return new WaitForSeconds(0.2f);

            if (currAmountCandy < i + 1) //если юзер успел собрать конфеты для следующей волны, то не чистим ему следующий слот
            {
                slotsImage[i].sprite = freeSprite;
            }
        }

        familyIconAnimation.Play();
    }

    private void EmersionOnPeppaReady()
    {
        StartCoroutine(EmersionSlots());
    }

    private IEnumerator EmersionSlots()
    {
        // The children of the first child are the slots, in left-to-right order of the list.
        Transform currTransform = transform.GetChild(0);
        GameObject familyObj = georgeHead.transform.parent.gameObject; //получаем иконку первого члена семьи

        familyIconAnimation = familyObj.GetComponent<Animation>(); //получаем анимацию иконки первого члена семьи

        //море анимаций
        for (int i = 0; i < currTransform.childCount; i++)
        {
            Transform tempChild = currTransform.GetChild(i);
            Image tempChildImage = tempChild.GetComponent<Image>();
            tempChildImage.enabled = true;
            slotsImage.Add(tempChildImage);

            Animation tempChildAnimation = tempChild.GetComponent<Animation>();
            slotsAnimation.Add(tempChildAnimation);
            tempChildAnimation.Play();

            // Each slot appears 0.3 s after the one before it.
            yield return new WaitForSeconds(0.3f);
        }

        familyObj.SetActive(true); //выезжает иконка первого члена семьи
        
        familyIconAnimation.Play(); //играет специальная анимация иконки первого члена семьи

        freeSprite = slotsImage[0].sprite; //получаем спрайт "не конфеты"

        // The number of slots found sets how many pick-ups complete a wave.
        maxAmountCandy = (byte)slotsImage.Count;
    }
}
