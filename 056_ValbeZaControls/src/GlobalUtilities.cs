namespace ValbeZa.Controls
{
    /// <summary>
    /// Values shared by the controls' editors.
    /// </summary>
    public static class GlobalUtilities
    {
        /// <summary>
        /// Where number boxes show their up-down buttons, if at all.
        /// </summary>
        public enum WindowsUpDownButtons
        {
            None,
            Left,
            Right
        }
    }
}
