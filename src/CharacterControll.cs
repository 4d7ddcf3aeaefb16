/*
 * Base movement for characters that start hidden and step to the right along the road. Start keeps
 * the placed position as the first target, moves the object to GetScreen.left + 3.5 and
 * deactivates it until Spawn. ChangePosition sets a target range units to the right, and Update
 * moves toward it each frame until that x is reached. If Finish was called, the character then
 * stops running, plays joy and may flip to face left.
 */
using UnityEngine;
using OBTAVEL;

public class CharacterControll : MonoBehaviour
{
    protected AnimatorControll animatorControll;

    protected bool isFinish;
    public float rangeChangePosition;
    protected bool changePositionBool;
    protected Vector2 nextPosition;
    protected float speedOnChangePosition = 1.0f;

    public float finishOffsetX;
    public bool directionOnFinishLef;

    protected void Awake()
    {
        animatorControll = GetComponent<AnimatorControll>();
    }

    private void Start()
    {
        // Copies the scene-placed position before x is overwritten, so its y becomes the lane for
        // later moves.
        nextPosition = transform.position;
        transform.position = new Vector2(GetScreen.left + 3.5f, transform.position.y);
        gameObject.SetActive(false);
    }

    protected void Update()
    {
        if (changePositionBool == true)
        {
            transform.position = Vector2.MoveTowards(transform.position, nextPosition, speedOnChangePosition * Time.deltaTime);
            UpdateCheckStopChangePosition();
        }
    }

    protected virtual void UpdateCheckStopChangePosition()
    {
        // Only x is compared: the move ends as soon as x reaches or passes the target x.
        if (transform.position.x >= nextPosition.x)
        {
            changePositionBool = false;
            UpdateChackIsFinish();
        }
    }

    protected void UpdateChackIsFinish()
    {
        if (isFinish == true)
        {
            animatorControll.SetRun(false);
            animatorControll.SetJoy(true);

            if (directionOnFinishLef == true)
            {
                // Negating the x scale mirrors the sprite horizontally.
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            }
        }
    }

    public void Spawn()
    {
        gameObject.SetActive(true);
        animatorControll.SetRun(true);
        transform.position = new Vector2(GetScreen.left - 1f, transform.position.y);
    }

    public virtual void ChangePosition(float range)
    {
        changePositionBool = true;

        nextPosition.x = transform.position.x + range;
    }

    public virtual void Startle()
    {
        if (changePositionBool == false)
        {
            animatorControll.SetStartle();
        }
    }

    public void Finish()
    {
        // Doubles the current speed, for example from 1 to 2 units per second, for the run to
        // finishOffsetX.
        speedOnChangePosition += speedOnChangePosition;
        changePositionBool = true;
        nextPosition.x = finishOffsetX;
        isFinish = true;
    }
}
