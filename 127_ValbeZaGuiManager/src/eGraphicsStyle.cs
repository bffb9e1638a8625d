namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The graphics styles a form is drawn in.
    /// </summary>
    public enum eGraphicsStyle
    {
        Standard,
        Office2003,
        Vista,
        UltraDark
    }
}
