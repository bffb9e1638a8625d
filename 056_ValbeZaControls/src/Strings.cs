namespace ValbeZa.Controls
{
    /// <summary>
    /// Texts of the controls' message boxes.
    /// </summary>
    internal static class Strings
    {
        public static System.Resources.ResourceManager ResourceManager
        {
            get { return Properties.Resources.ResourceManager; }
        }

        public static string MessageBoxDiscardTradeCommentChangesQ
        {
            get { return "The comment of the trade has changed. Discard the changes?"; }
        }

        public static string PleaseSelect
        {
            get { return "Please select"; }
        }

        public static string DialogTitleDiscardChangesQ
        {
            get { return "Discard changes?"; }
        }
    }
}
