namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents the type of a sharing source.
    /// </summary>
    public enum SharingSourceType : byte
    {
        /// <summary>
        /// Underlying type is byte; values follow declaration order.
        /// </summary>
        Group,
        Account,
        Webinar,
        Public,
    }
}
