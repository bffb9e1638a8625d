namespace Features
{
    sealed partial class DefaultFeature
    {
        private static string GetDisplayName()
        {
            return ValbeZa.KeyboardManager.strings.MsgKeyboardManagerName;
        }
    }
}
