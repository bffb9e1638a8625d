namespace ValbeZa.Plugins
{
    /// <summary>
    /// The user's settings shared by all parts (ICore.Common).
    /// </summary>
    public sealed class CommonUserSettings
    {
        /// <summary>
        /// Whether a picker of instruments lists may be left without a list.
        /// </summary>
        public bool UserSettingEmptyInstrumentsListAllowed { get; set; } = true;
    }
}
