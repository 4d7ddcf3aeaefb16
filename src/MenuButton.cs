/*
 * Subscribes to the OnReady event of Peppa in the level's family slot 0, then slides the menu
 * container to (0, 359) on unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuButton : MonoBehaviour
{
    public HelloweenRunLevel helloweenRunLevel;
    public RectTransform conteiner;

    public GameObject pauseButton,pauseText;


    void Start()
    {
        if (helloweenRunLevel)
        {
            PeppaControll tempCharPeppe = helloweenRunLevel.familyControlls[0] as PeppaControll;
            tempCharPeppe.OnReady += ShowUI;
        }
    }

    void ShowUI()
    {
        conteiner.DOAnchorPos(new Vector2(0, 359), 0.4f).SetUpdate(true);
    }
}
