using System.Resources;

namespace ValbeZa.KeyboardManager
{
    /// <summary>
    /// The keyboard manager's texts (strings.resx).
    /// </summary>
    internal static class strings
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("ValbeZa.KeyboardManager.strings", typeof(strings).Assembly);

        internal static string MsgKeyboardManagerName
        {
            get { return ResourceManager.GetString("MsgKeyboardManagerName"); }
        }

        internal static string MsgKeyboardManagerDescription
        {
            get { return ResourceManager.GetString("MsgKeyboardManagerDescription"); }
        }
    }
}
