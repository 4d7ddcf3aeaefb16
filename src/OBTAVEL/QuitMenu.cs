/*
 * Each Escape press toggles a quit confirmation: the first press opens it and a press while it is
 * shown hides it. Accepting calls Application.Quit. The message is localized when localization is
 * set up, and otherwise falls back to defaultMessage.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using OBTAVEL;

namespace OBTAVEL
{
    [AddComponentMenu("OBTAVEL Utils/Quit Dialogue on scene")]
    public class QuitMenu : MonoBehaviour
    {
        [Header("Show Quit dialogue on press Escape")]
        public string defaultMessage = "Do you want to quit ?";

        public string localizationKey = "quit_dialogue";

        protected void OnEnable()
        {
            KeyListener.AddKey(KeyCode.Escape, ShowQuitDialogue);
        }

        protected void OnDisable()
        {
            KeyListener.OnKeyPressed -= ShowQuitDialogue;
        }

        public void ShowQuitDialogue()
        {
            if (WarningPanel.IsShown)
            {
                HideDialogue();
                return;
            }

            string locale = string.Empty;

            // Skips the lookup when text formatting is off or no language is loaded, leaving
            // locale empty.
            if (OBTAVELSettings.settings.locale_text_format != TextFormat.None && LocalizationManager.loaded_text_lang != global::Languages.Language.None)
            {
                locale = LocalizationManager.GetString(localizationKey);
            }

            // An empty result or the "####" string falls back to defaultMessage.
            if (locale.Length == 0 || locale == "####")
            {
                locale = defaultMessage;
            }

            WarningPanel.Show(locale, false).OnAccept(Application.Quit, false).OnCancel((UnityAction)null, true).OnFadeClick((System.Action)null, true);
        }

        void ShowQuitDialogue(KeyCode key)
        {
            // Ignores any key other than Escape.
            if (key == KeyCode.Escape)
            {
                ShowQuitDialogue();
            }
        }

        public void HideDialogue()
        {
            WarningPanel.Hide();
        }
    }
}
