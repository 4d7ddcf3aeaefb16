/*
 * Spawns candies around a given x under this object, reusing pooled DropedCandy instances before
 * creating new ones. Each call drops two or three candies, one per frame. Each candy lands up to
 * 2.5 units left or right of x and up to 1.2 units up, is tilted up to 40 degrees and gets a
 * random sprite. The first drop of the level also plays a voice line after 1.5 s and passes its
 * length to the level's talk coroutine. At finish every active candy is deactivated.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using OBTAVEL;

public class DropCandys : MonoBehaviour
{
    public GameObject candyPrefab;
    public HelloweenRunLevel helloweenRunLevel;

    private List<DropedCandy> pullDroppedCandys = new List<DropedCandy>();

    public Sprite[] candySprites = new Sprite[8];

    private bool firstCandyDropped;


    private void Start()
    {
        helloweenRunLevel.OnFinish += Finish;
    }

    public void DropNewCandys(float positionX)
    {
        StartCoroutine(InstanciateCandy(positionX));
    }

    private IEnumerator InstanciateCandy(float positionX)
    {
        // The integer form of Random.Range excludes the upper bound, so amount is 2 or 3.
        int amount = Random.Range(2, 4);
        for (int i = 0; i < amount; i++)
        {
            yield return null;
            Transform instanceTransform = GetInstanceCandy();
            instanceTransform.SetParent(transform); //переносим родителя в RoadCandys/ListCandys/
            float spreadingRange = Random.Range(-2.5f, 2.5f) + positionX;
            instanceTransform.localPosition = new Vector2(spreadingRange, Random.Range(0f, 1.2f));
            instanceTransform.eulerAngles = new Vector3(0, 0, Random.Range(-40f, 40f));
            SpriteRenderer tempSprite = instanceTransform.GetChild(0).GetComponent<SpriteRenderer>();
            tempSprite.sprite = Utils.GetRandomElement(candySprites);
        }

        if (firstCandyDropped == false)
        {
            firstCandyDropped = true;
            yield return new WaitForSeconds(1.5f);
            float voiceLenght = AudioController.PlaySound("pp - Collect sweeties faster", StreamGroup.FX);
            StartCoroutine(helloweenRunLevel.TalkPeppe(voiceLenght));
        }
    }

    /// <summary>
    /// The pool stores the DropedCandy found on the prefab's first child, but callers move the
    /// root. A reused entry therefore returns its parent transform. SetActive(true) also resets the
    /// child's local position to zero, so the candy sits where the root is placed.
    /// </summary>
    private Transform GetInstanceCandy()
    {
        for (int i = 0; i < pullDroppedCandys.Count; i++)
        {
            DropedCandy currCandy = pullDroppedCandys[i];
            if (currCandy.isActive == false)
            {
                currCandy.SetActive(true);
                return currCandy.transform.parent;
            }
        }

        GameObject newCandy = Instantiate(candyPrefab);
        DropedCandy droppedCandyComponent = newCandy.transform.GetChild(0).GetComponent<DropedCandy>();
        droppedCandyComponent.SetActive(true);
        pullDroppedCandys.Add(droppedCandyComponent);

        return newCandy.transform;
    }

    private void Finish()
    {
        for (int i = 0; i < pullDroppedCandys.Count; i++)
        {
            DropedCandy dropedCandy = pullDroppedCandys[i];
            if (dropedCandy.isActive == true) dropedCandy.SetActive(false);
        }
    }
}
