/*
 * Plays the drive-away scene. It starts the car and a voice line, then acts after whichever is
 * longer, 4 s or the voice length, or as soon as Escape is pressed. At that point it places the
 * car on the road, starts its stop animation and loads the runner scene. Example: a 5.2 s voice
 * delays the switch to 5.2 s.
 */
using UnityEngine;
using OBTAVEL;
using DG.Tweening;

public class HelloweenRideFromHome : MonoBehaviour
{
    public CarControll carControll;

    private void Start()
    {
        KeyListener.OnKeyPressed += KeyListener_OnKeyPressed;
        carControll.MoveTo();
        float voiceLenght = AudioController.PlayVoice("pp - Lets go frighten strangers, and collect sweets");
        float time = 4;
        if (voiceLenght > time)
        {
            time = voiceLenght;
        }
        Invoke("SkipScene", time);
    }

    private void OnDisable()
    {
        KeyListener.OnKeyPressed -= KeyListener_OnKeyPressed;
    }

    private void KeyListener_OnKeyPressed(KeyCode key)
    {
        if (key == KeyCode.Escape)
        {
            SkipScene();
        }
    }

    public void SkipScene()
    {
        carControll.StopCarAnimations();
        carControll.CarOnHelloweenRoad();
        carControll.MoveFrom();
        SceneLoader.SwitchToScene(Scenes.Helloween_Runner);
    }
}
