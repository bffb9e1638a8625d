namespace ValbeZa.UserInterface.Controls
{
    /// <summary>
    /// The message boxes of the plug-in's windows.
    /// </summary>
    public static class FormMessageBox
    {
        public static class FormQuestion
        {
            /// <summary>
            /// The buttons a question offers.
            /// </summary>
            public enum ButtonChoices
            {
                Ok,
                Cancel
            }
        }
    }
}
