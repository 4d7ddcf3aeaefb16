/*
 * Plays the click sound and a short vibration when the Button, or failing that the Toggle, on the
 * same object is used; a Button takes priority if both exist.
 */
using OBTAVEL.Audio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace OBTAVEL
{
    [AddComponentMenu("Audio/Button Click Sound", 100)]
    public class ButtonClickSound : MonoBehaviour, ToggleButton.ISkippedListener
    {
        /// <summary>
        /// Hides Behaviour.enabled, so it only gates PlayOnClick and does not switch the component
        /// off.
        /// </summary>
        public bool enabled { get; set; }

        public void EnableListener(bool enabled)
        {
            this.enabled = enabled;
        }

        void Awake()
        {
            enabled = true;

            var button = GetComponent<Button>();
            if (button)
                button.onClick.AddListener(PlayOnClick);
            else
            {
                var toggle = GetComponent<Toggle>();
                if (toggle)
                    toggle.onValueChanged.AddListener(ToggleChanged);
            }
        }

        void ToggleChanged(bool isOn)
        {
            // Fires for both on and off changes.
            PlayOnClick();
        }

        public void PlayOnClick()
        {
            if (!enabled)
                return;

            AudioControllerBase.Play(OBTAVELSettings.settings.click_btn_sound).IgnorePause(true).Start();
            Vibration.Vibrate(20);
        }
    }
}
