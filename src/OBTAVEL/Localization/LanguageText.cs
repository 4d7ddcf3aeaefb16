/*
 * On each enable, fills the required Text with the localized string whose key is the alias name,
 * such as play_btn; it is not refreshed while the object stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using OBTAVEL;

namespace OBTAVEL.Localization
{
    [RequireComponent(typeof(Text)), AddComponentMenu("UI/OBTAVEL/Localized Text Enum Key")]
    public class LanguageText : MonoBehaviour
    {
        public enum AliasNames
        {
            play_btn
        }

        public AliasNames alias;

        void OnEnable()
        {
            GetComponent<Text>().text = LocalizationManager.GetString(alias.ToString());
        }
    }
}
