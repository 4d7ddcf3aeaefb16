/*
 * A click calls Action, which hands the inspector-set URL to Application.OpenURL; Action is public
 * and can also be called directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL
{
    /// <summary>
    /// Open URL button script.
    /// </summary>
    [AddComponentMenu("UI/OBTAVEL/Open URL Button")]
    public class OpenURL : OBTAVEL.ButtonClickHandler
    {
        public string URL = "http://www.kidsgames.example/";

        public void Action()
        {
            Application.OpenURL(URL);
        }

        protected override void OnButtonClick()
        {
            Action();
        }
    }
}
