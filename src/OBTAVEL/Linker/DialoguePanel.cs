/*
 * Empty subclass that lists OBTAVEL.DialoguePanel under UI/OBTAVEL in the component menu.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Dialogue Panel", 200)]
    public class DialoguePanel : OBTAVEL.DialoguePanel
    {

    }
}
