namespace ValbeZa.ZendaRia.ZendaRiaClient
{
    /// <summary>
    ///     Describes type of back-end.
    /// </summary>
    public enum ClientType
    {
        /// <summary>
        /// Implicit values: Webinar is 0 and Group is 1, so default is Webinar.
        /// </summary>
        Webinar,

        Group
    }
}
