/*
 * Moves one pooled passer along x through its Rigidbody2D. Spawn places it just beyond the right
 * screen edge. FixedUpdate then walks it until it passes two units beyond the left edge, where it
 * deactivates. Funk plays a startle, turns a right-moving passer to the left, plays a voice sound
 * and holds movement during the reaction. Every direction flip mirrors the sprite through the x
 * scale and picks the matching speed.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using OBTAVEL;

public class PassersControll : MonoBehaviour
{
    private Vector2 currPosition;
    private AnimatorControll animatorControll;
    private OutlineSprites outlineSprites;
    [System.NonSerialized]
    public bool isActive;

    private float stopXPosition;

    [Range(1f, 3f)]
    public float leftVelocity;

    [Range(0.5f, 1.5f)]
    public float rightVelocity;
    private float speed;
    private bool onFunkBool;
    [System.NonSerialized]
    public bool direction = true;

    [SerializeField]
    private bool isMale;
    public float GetXPosition { get { return currPosition.x; } }

    new Rigidbody2D rigidbody2D;
    void Awake()
    {
        animatorControll = GetComponent<AnimatorControll>();
        outlineSprites = GetComponent<OutlineSprites>();
        rigidbody2D = GetComponent<Rigidbody2D>();
    }

    private void Start()
    {
        // A passer deactivates once it is 2 units past the left screen edge.
        stopXPosition = OBTAVEL.GetScreen.left - 2f;
        animatorControll.SetAnimatorActive(false);
    }

    private void FixedUpdate()
    {
        if (isActive && !onFunkBool)
        {
            currPosition = rigidbody2D.position;

            // A passer walks right only when direction is true and scrolling is stopped; while
            // scrolling runs, every active passer moves left.
            if (!HelloweenRunLevel.GLOBAL_SCROLLING && direction)
            {
                currPosition.x += speed * Time.fixedDeltaTime;
                rigidbody2D.MovePosition(currPosition);
            }
            else
            {
                currPosition.x -= speed * Time.fixedDeltaTime;
                rigidbody2D.MovePosition(currPosition);
                // Deactivation is checked only while moving left.
                if (currPosition.x < stopXPosition)
                {
                    isActive = false;
                    animatorControll.SetAnimatorActive(false);
                }
            }
        }
    }

    public bool Spawn()
    {
        // An active passer refuses, so the spawner tries another one.
        if (isActive)
            return false;

        isActive = true;

        // Half the time the direction flips, which also sets the speed; direction carries over
        // from the previous spawn.
        if (UnityEngine.Random.value < 0.5f)
        {
            ReverseDirection();
        }
        else if (direction)
            speed = rightVelocity;
        else
            speed = leftVelocity;

        currPosition = rigidbody2D.position;
        // The passer enters 1.5 units right of the right screen edge.
        currPosition.x = OBTAVEL.GetScreen.right + 1.5f;
        rigidbody2D.position = currPosition;

        animatorControll.SetAnimatorActive(true);

        return true;
    }

    public void Funk()
    {
        StartCoroutine(FunkCorountine());
    }

    public void PauseGame(bool isPause)
    {
        // The pause stops FixedUpdate; unpausing restarts only the animators of instances in use.
        animatorControll.SetAnimatorActive(!isPause && isActive);
    }

    public void SetOutline(bool isOutline)
    {
        outlineSprites.SetEnableOutline(isOutline);
    }

    IEnumerator FunkCorountine()
    {
        animatorControll.SetStartle();
        // After reacting, a passer always has direction false and moves left.
        if (direction == true)
            ReverseDirection();

        // This flag halts FixedUpdate movement until the end of the coroutine.
        onFunkBool = true;
        outlineSprites.SetEnableOutline(false);
        if (isMale)
        {
            yield return new WaitForSeconds(0.2f);
            // The integer Range excludes 3, so the clip suffix is 1 or 2; below it, 16 or 17.
            AudioController.PlaySound("uv-dh-oi-" + UnityEngine.Random.Range(1, 3), StreamGroup.FX);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            AudioController.PlaySound("ep-mh-" + UnityEngine.Random.Range(16, 18), StreamGroup.FX);
        }



        // The total hold is the clip length minus 0.4 seconds for males (0.2 − 0.6) or minus 0.1
        // seconds for females (0.5 − 0.6).
        yield return new WaitForSeconds(animatorControll.GetLenghtAnim("Startle_Tresh") - 0.6f);
        onFunkBool = false;
    }

    void ReverseDirection()
    {
        direction = !direction;

        Vector3 currScale = transform.localScale;
        currScale.x = -currScale.x;
        transform.localScale = currScale;

        if (direction == true)
            speed = rightVelocity;
        else
            speed = leftVelocity;
    }
}
