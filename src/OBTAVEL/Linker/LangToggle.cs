/*
 * Empty subclass that lists the localization LangToggle under UI/OBTAVEL in the component menu.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Lang Toggle", 200)]
    public class LangToggle : OBTAVEL.Localization.LangToggle
    {

    }
}
