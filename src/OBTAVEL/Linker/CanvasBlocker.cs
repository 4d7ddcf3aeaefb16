/*
 * Empty subclass that lists OBTAVEL.CanvasBlocker under UI/OBTAVEL in the component menu.
 */
namespace OBTAVEL.Linker
{
    [UnityEngine.AddComponentMenu("UI/OBTAVEL/Canvas Blocker")]
    public class CanvasBlocker : OBTAVEL.CanvasBlocker
    {

    }
}
