/*
 * Grows and toggles the circle particle around the character. IncreaseSize enlarges the circle's
 * start size and its child emitter's shape radius together. Example: range 0.4 adds 0.48 to the
 * size and (0.4 / 0.4) / 2 × 1.2 = 0.6 to the radius.
 */
using UnityEngine;

public class BooParticlesControll : MonoBehaviour
{
    public ParticleSystem circleParticle;

    private ParticleSystem childParticle;

    private void Start()
    {
        childParticle = circleParticle.transform.GetChild(0).GetComponent<ParticleSystem>();
    }

    public void IncreaseSize(float range)
    {
        circleParticle.startSize += range * 1.2f;
        
        var shapeModule = childParticle.shape;
        shapeModule.radius += (range / 0.4f) / 2.0f * 1.2f;
    }

    public void ShowEffect()
    {
        circleParticle.Play(true);
    }

    public void HideEffect()
    {
        circleParticle.Stop();
    }
}
