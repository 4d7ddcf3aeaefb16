/*
 * Dialogue panel that raises the static OnSettingsShown event with the new state each time
 * ShowPannel runs. OpenSettingsPannel toggles the panel using the base's pannel_shown flag; the
 * other overrides only forward to the base.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OBTAVEL
{
    [AddComponentMenu("UI/OBTAVEL/Settings Panel", 100)]
    public class SettingsPanel : DialoguePanel
    {
        public static event Callback OnSettingsShown;

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }

        protected override void ShowPannel(bool param, bool use_tween = true)
        {
            base.ShowPannel(param, use_tween);

            // Raised after the base has shown or hidden the panel; with no subscribers nothing is
            // called.
            if (OnSettingsShown != null)
            {
                OnSettingsShown.Invoke(param);
            }
        }

        protected override void ActivatePanelObjects(bool param)
        {
            base.ActivatePanelObjects(param);
        }

        /// <summary>
        /// Opens the setting pannel.
        /// </summary>
        public void OpenSettingsPannel()
        {
            // Passes the opposite of the current state, so a second call hides it.
            ShowPannel(!pannel_shown);
        }

        public delegate void Callback(bool is_shown);
    }
}
