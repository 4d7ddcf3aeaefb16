/*
 * A pooled candy that drifts left while the level's global scrolling flag is on. It deactivates
 * itself once it passes 1 unit left of the screen edge. PickUp disables the collider so the candy
 * cannot be taken twice, plays a particle and a click, and waits 0.5 s. It then plays the pick-up
 * animation and raises the static OnPickUp event with its sprite before going back to the pool.
 */
using UnityEngine;
using OBTAVEL;
using System.Collections;

public class DropedCandy : MonoBehaviour
{
    private Transform currTransform;

    public float speed;
    private float stopXPosition;
    private Vector2 currPosition;

    [System.NonSerialized]
    public bool isActive;

    private Animation _Animation;

    private ParticleSystem pickUpSkull;

    private Sprite currSpriteCandy;

    public delegate void Candy(Sprite spriteCandy);
    public static event Candy OnPickUp;

    private BoxCollider2D _BoxCollider;

    private void Awake()
    {
        currTransform = transform;
        _Animation = GetComponent<Animation>();
        pickUpSkull = currTransform.GetChild(0).GetComponent<ParticleSystem>();
        _BoxCollider = GetComponent<BoxCollider2D>();
    }

    private void Start()
    {
        // Set in Start, so the screen edge is read once per instance.
        stopXPosition = GetScreen.left - 1.0f;
    }

    private void Update()
    {
        if (isActive == true && HelloweenRunLevel.GLOBAL_SCROLLING)
        {
            currPosition = currTransform.position;
            currPosition.x -= speed * Time.deltaTime;

            currTransform.position = currPosition;

            if (currPosition.x < stopXPosition)
            {
                SetActive(false);
            }
        }
    }

    public void SetActive(bool isActive)
    {
        this.isActive = isActive;

        this.gameObject.SetActive(isActive);
        // Activation replays the default animation, puts the candy back at its parent's origin and
        // re-enables the collider that PickUp switched off.
        if (isActive == true)
        {
            _Animation.Play();
            currTransform.localPosition = Vector2.zero;
            _BoxCollider.enabled = true;
        }
    }

    #region Сбор конфет

    public void PickUp()
    {
        _BoxCollider.enabled = false;

        StartCoroutine(PickUpCoroutine());
        
    }

    private IEnumerator PickUpCoroutine()
    {
        pickUpSkull.Play(true);

        AudioController.PlaySound("Button - Click", StreamGroup.FX, 1f);

        yield return new WaitForSeconds(0.5f);

        _Animation.Play("PickUpCandy");

        yield return new WaitForSeconds(_Animation.clip.length);

        // The event is static, so a single subscriber such as CandySlots hears every candy. The
        // sprite comes from this object's SpriteRenderer.
        if (OnPickUp != null) OnPickUp(GetComponent<SpriteRenderer>().sprite);

        SetActive(false);
    }


    #endregion
}
