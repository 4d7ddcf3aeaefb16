/*
 * Empty subclass of the localization SlidingPanel, adding no members.
 */
namespace OBTAVEL.Linker
{
    public class SlidingPanel : OBTAVEL.Localization.SlidingPanel
    {

    }
}
