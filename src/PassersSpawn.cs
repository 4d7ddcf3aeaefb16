/*
 * Spawns passers from a pool on a timer. Once the next-spawn time passes, it turns itself off and
 * tries random pool members each frame until one accepts Spawn. It then schedules the next spawn
 * after the delay for that passer's direction. Pausing stops the timer and passes the pause to
 * every pooled passer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PassersSpawn : MonoBehaviour {
    public bool IsActive;
    public List<PassersControll> pullSpawned;
    float timeNextSpawn;
    public float rightDelaySpawn = 10;
    public float leftDelaySpawn = 10;

    private void Update()
    {
        if(IsActive && timeNextSpawn < Time.time)
            NextSpawn();
    }

    public void PauseGame(bool isPause)
    {
        IsActive = !isPause;


        foreach (var pass in pullSpawned)
            pass.PauseGame(isPause);
    }

    public void Activation()
    {
        IsActive = true;
    }

    void NextSpawn()
    {
        StartCoroutine(SpawnOne());
        IsActive = false;
    }

    IEnumerator SpawnOne()
    {
        PassersControll tempControll;
        do
        {
            yield return null;
            tempControll = OBTAVEL.Utils.GetRandomElement(pullSpawned);
        } 
        while (!tempControll.Spawn());

        timeNextSpawn = Time.time;
        if (tempControll.direction)
            timeNextSpawn += rightDelaySpawn;
        else
            timeNextSpawn += leftDelaySpawn;

        // The timer stays off if a pause arrived during the search.
        IsActive = !HelloweenRunLevel.IS_PAUSE;
    }

}
