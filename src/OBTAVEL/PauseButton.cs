/*
 * A click sets the pause state to the inspector value of pause instead of flipping it.
 */
using OBTAVEL;
using UnityEngine;

namespace OBTAVEL
{
    [AddComponentMenu("UI/OBTAVEL/Pause Button")]
    public class PauseButton : OBTAVEL.ButtonClickHandler
    {
        public bool pause;

        protected override void OnButtonClick()
        {
            PauseManager.SetPause(pause);
        }
    }    
}
