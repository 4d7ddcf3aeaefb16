/*
 * Adds a small intro state machine to the base character. Init enters the out-of-car state, which
 * moves fast toward a fixed point while growing the scale. The character then runs back to its
 * lane slot, enables its trigger collider and fires OnReady once; other components use that event
 * to show their UI. After that the base movement applies. Trigger enter and exit with objects
 * tagged Passers are forwarded as OnCollision and OnExitCollision. ChangePosition also widens the
 * collider and the particle circle.
 */
using UnityEngine;
using System.Collections;
using OBTAVEL;

public class PeppaControll : CharacterControll
{
    private CircleCollider2D circleCollider2D;
    private BooParticlesControll booParticlesControll;

    /// <summary>
    /// Stays "InCar" until Init runs. That value matches no case, so the base stop check applies
    /// before Init.
    /// </summary>
    private string stateStr = "InCar";
    const string OUTOFCAR = "OutOfCar";
    const string CHANGEPOSAFTEROUTOFCAR = "ChangePosAfterOutOfCar";
    const string ISRUNNING = "IsRunning";

    public delegate void Pepa(PassersControll passer);
    public event Pepa OnCollision;
    public event Pepa OnExitCollision;

    public delegate void PeppaReady();
    public event PeppaReady OnReady;

    private void Start()
    {
        circleCollider2D = GetComponent<CircleCollider2D>();
        booParticlesControll = GetComponent<BooParticlesControll>();
    }

    public void Init()
    {
        animatorControll.SetOutOfCar(true);
        nextPosition = transform.position;
        nextPosition.x = 2.642452f;
        nextPosition.y = -1.89f;
        speedOnChangePosition = 6f;
        stateStr = OUTOFCAR;
        changePositionBool = true;
    }

    public override void ChangePosition(float range)
    {
        base.ChangePosition(range);
        // Example: range 0.4 adds 0.4 / 0.4 = 1 to the collider radius.
        circleCollider2D.radius += range / 0.4f;

        booParticlesControll.IncreaseSize(range);
    }

    public override void Startle()
    {
        base.Startle();

        StartCoroutine(StartleCorountine());
    }

    private IEnumerator StartleCorountine()
    {
        // Waits for the length of the clip named "startle" before turning global scrolling back
        // on.
        float delay = animatorControll.GetLenghtAnim("startle");
        yield return new WaitForSeconds(delay);

        HelloweenRunLevel.GLOBAL_SCROLLING = true;
    }

    public void GoToFinal()
    {
        // Detaching first makes this a root object, which DontDestroyOnLoad requires.
        transform.parent = null;
        DontDestroyOnLoad(transform.gameObject);
        StartCoroutine(GoToFinalCoroutine());
        booParticlesControll.HideEffect();
    }

    private IEnumerator GoToFinalCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        transform.position = new Vector2(0.65f, -2.46f);
        animatorControll.SetJoy(false);
        animatorControll.SetStartle(true);
    }


    protected override void UpdateCheckStopChangePosition()
    {
        switch (stateStr)
        {
            case OUTOFCAR:
                
                Vector3 localScale = transform.localScale;
                if (localScale.x < 0.3243424f)
                {
                    // Adds 0.3243424 × deltaTime to x and y each frame, which is the full target
                    // amount per second, until x reaches that value.
                    float scale = 0.3243424f * Time.deltaTime;
                    transform.localScale += new Vector3(scale, scale, 0);
                }

                Vector3 peppaPosition = transform.position;
                if (peppaPosition.x >= nextPosition.x)
                {
                    animatorControll.SetOutOfCar(false);
                    // Unlike the base check, this leg ends when x is at or below its target.
                    nextPosition.x = GetScreen.left + 3.5f + rangeChangePosition;
                    speedOnChangePosition = 0.8f;
                    animatorControll.SetRun(true);
                    stateStr = CHANGEPOSAFTEROUTOFCAR;
                }
                break;

            case CHANGEPOSAFTEROUTOFCAR:

                Vector3 localPosition = transform.position;
                if (localPosition.x <= nextPosition.x)
                {
                    circleCollider2D.enabled = true;
                    speedOnChangePosition = 1.0f;
                    changePositionBool = false;
                    stateStr = ISRUNNING;

                    // Clearing the event after the call makes OnReady fire only once, even if this
                    // state is reached again.
                    if (OnReady != null)
                    {
                        OnReady();
                        OnReady = null; //обнуление после подписки всех желающих пепу. Например раскраска пепы
                    }
                }
                break;

            default:
                base.UpdateCheckStopChangePosition();
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects tagged Passers are forwarded, and the handler receives their
        // PassersControll component.
        if (other.CompareTag("Passers") == true)
        {
            if (OnCollision != null)
            {
                OnCollision(other.GetComponent<PassersControll>());
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Passers") == true)
        {
            if (OnExitCollision != null)
            {
                OnExitCollision(other.GetComponent<PassersControll>());
            }
        }
    }
}
