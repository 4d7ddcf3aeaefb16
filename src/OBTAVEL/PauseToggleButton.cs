/*
 * A click flips the current pause state through PauseManager.TogglePause.
 */
using UnityEngine;

namespace OBTAVEL
{
    [AddComponentMenu("UI/OBTAVEL/Pause Toggle Button")]
    public class PauseToggleButton : OBTAVEL.ButtonClickHandler
    {
        protected override void OnButtonClick()
        {
            PauseManager.TogglePause();
        }
    }
}
