/*
 * Empty subclass that lists the localization LangButton under UI/OBTAVEL in the component menu.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Lang Button", 100)]
    public class LangButton : OBTAVEL.Localization.LangButton
    {

    }
}
