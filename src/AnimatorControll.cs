/*
 * Wraps this object's Animator so characters can set named bool and trigger parameters. SetRun,
 * SetJoy, SetOutOfCar and the trigger form of SetStartle switch the Animator back on first if it
 * was off. The bool forms of SetStartle and SetTalk write straight through. Every call uses the
 * Animator cached in Awake, so Awake must run before any setter.
 */
using UnityEngine;
using System.Linq;

public class AnimatorControll : MonoBehaviour
{
    private Animator _Animator;

    private bool animatorActive;

    private void Awake()
    {
        _Animator = GetComponent<Animator>();
    }

    #region << Setters >>
    public void SetRun(bool isRun)
    {
        if (animatorActive == false) SetAnimatorActive(true);

        _Animator.SetBool("RunBool", isRun);
    }

    public void SetJoy(bool isJoy)
    {
        if (animatorActive == false) SetAnimatorActive(true);

        _Animator.SetBool("JoyBool", isJoy);
    }

    public void SetStartle(bool isStartle)
    {
        _Animator.SetBool("StartleBool", isStartle);
    }

    public void SetTalk(bool isTalk)
    {
        _Animator.SetBool("TalkBool", isTalk);
    }

    public void SetStartle()
    {
        if (animatorActive == false) SetAnimatorActive(true);

        _Animator.SetTrigger("StartleTrig");
    }

    public void SetOutOfCar(bool isOutOfCar)
    {
        if (animatorActive == false) SetAnimatorActive(true);

        _Animator.SetBool("OutOfCarBool", isOutOfCar);
    }

    public void SetAnimatorActive(bool isActive)
    {
        animatorActive = isActive;
        _Animator.enabled = isActive;
    }
    #endregion

    /// <summary>
    /// Searches the controller's clips for an exact name match and returns that clip's length in
    /// seconds; First throws if no clip has that name.
    /// </summary>
    public float GetLenghtAnim(string nameAnim)
    {
        return _Animator.runtimeAnimatorController.animationClips.First(x => x.name == nameAnim).length;
    }
}
