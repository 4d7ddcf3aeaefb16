/*
 * Controls a particle effect and its first child's light particle. It needs an object tagged
 * Player that carries PeppaControll. When that character raises its ready event, the effect moves
 * to the character's x and keeps its own y. Each IncreaseSize call adds 0.2 to the lifetime and 1
 * to the light shape length, whatever range it is given.
 */
using UnityEngine;

public class BooTextControll : MonoBehaviour
{
    private Transform peppaTransform;
    private ParticleSystem booParticle;
    private ParticleSystem lightParticle;

    private void Awake()
    {
        booParticle = GetComponent<ParticleSystem>();
        lightParticle = transform.GetChild(0).GetComponent<ParticleSystem>();
    }

    private void Start()
    {
        peppaTransform = GameObject.FindWithTag("Player").transform;
        PeppaControll peppaControll = peppaTransform.GetComponent<PeppaControll>();
        peppaControll.OnReady += SetPositionByPeppa;
    }

    public void IncreaseSize(float range)
    {
        booParticle.startLifetime += 0.2f;

        var shapeModule = lightParticle.shape;
        shapeModule.length += 1;
    }

    public void PlayParticle()
    {
        booParticle.Play(true);
    }

    private void SetPositionByPeppa()
    {
        Vector2 currPosition = transform.position;
        currPosition.x = peppaTransform.position.x;
        transform.position = currPosition;
    }
}
