namespace OBTAVEL.Linker
{
    /// <summary>
    /// Handles the visibility of pause panel.
    /// </summary>
    public class PausePanel : OBTAVEL.PausePanel
    {
    }
}
