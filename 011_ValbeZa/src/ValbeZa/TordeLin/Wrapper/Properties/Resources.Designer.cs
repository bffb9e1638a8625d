namespace ValbeZa.TordeLin.Wrapper.Properties
{
    /// <summary>
    /// The wrapper's strings (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("ValbeZa.TordeLin.Wrapper.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Str_ErrClientSideConnect => ResourceManager.GetString("Str_ErrClientSideConnect", Culture);

        internal static string Str_ErrClientSideDecompress => ResourceManager.GetString("Str_ErrClientSideDecompress", Culture);

        internal static string Str_ErrClientSideMemoryAlloc => ResourceManager.GetString("Str_ErrClientSideMemoryAlloc", Culture);

        internal static string Str_ErrClientSideParsing => ResourceManager.GetString("Str_ErrClientSideParsing", Culture);

        internal static string Str_ErrClientSideRecv => ResourceManager.GetString("Str_ErrClientSideRecv", Culture);

        internal static string Str_ErrClientSideSend => ResourceManager.GetString("Str_ErrClientSideSend", Culture);

        internal static string Str_ErrClientSideTimeout => ResourceManager.GetString("Str_ErrClientSideTimeout", Culture);

        internal static string Str_ErrServerSideDataLoad => ResourceManager.GetString("Str_ErrServerSideDataLoad", Culture);

        internal static string Str_ErrServerSideDisconnected => ResourceManager.GetString("Str_ErrServerSideDisconnected", Culture);

        internal static string Str_ErrServerSideGeneralException => ResourceManager.GetString("Str_ErrServerSideGeneralException", Culture);

        internal static string Str_ErrServerSideGeneralRemote => ResourceManager.GetString("Str_ErrServerSideGeneralRemote", Culture);

        internal static string Str_ErrServerSideInternalDatabaseError => ResourceManager.GetString("Str_ErrServerSideInternalDatabaseError", Culture);

        internal static string Str_ErrServerSideInvalidParameter => ResourceManager.GetString("Str_ErrServerSideInvalidParameter", Culture);

        internal static string Str_ErrServerSideInvalidRequest => ResourceManager.GetString("Str_ErrServerSideInvalidRequest", Culture);

        internal static string Str_ErrServerSideInvalidSessionToken => ResourceManager.GetString("Str_ErrServerSideInvalidSessionToken", Culture);

        internal static string Str_ErrServerSideInvalidSymbol => ResourceManager.GetString("Str_ErrServerSideInvalidSymbol", Culture);

        internal static string Str_ErrServerSideInvalidTime => ResourceManager.GetString("Str_ErrServerSideInvalidTime", Culture);

        internal static string Str_ErrServerSideLockedOut => ResourceManager.GetString("Str_ErrServerSideLockedOut", Culture);

        internal static string Str_ErrServerSideMaintInProgress => ResourceManager.GetString("Str_ErrServerSideMaintInProgress", Culture);

        internal static string Str_ErrServerSideMemoryAlloc => ResourceManager.GetString("Str_ErrServerSideMemoryAlloc", Culture);

        internal static string Str_ErrServerSideNoRequestData => ResourceManager.GetString("Str_ErrServerSideNoRequestData", Culture);

        internal static string Str_ErrServerSideNotEntitled => ResourceManager.GetString("Str_ErrServerSideNotEntitled", Culture);

        internal static string Str_ErrServerSideRemoteTimeout => ResourceManager.GetString("Str_ErrServerSideRemoteTimeout", Culture);

        internal static string Str_ErrServerSideUnavailable => ResourceManager.GetString("Str_ErrServerSideUnavailable", Culture);

        internal static string Str_NoHistory => ResourceManager.GetString("Str_NoHistory", Culture);

        internal static string Str_TordeLinDatafeed_UnknownAccount => ResourceManager.GetString("Str_TordeLinDatafeed_UnknownAccount", Culture);

        internal static string Str_TordeLinDatafeed_msg2 => ResourceManager.GetString("Str_TordeLinDatafeed_msg2", Culture);

        internal static string Str_TordeLinDatafeed_msg3 => ResourceManager.GetString("Str_TordeLinDatafeed_msg3", Culture);

        internal static string Str_UnknownError => ResourceManager.GetString("Str_UnknownError", Culture);
    }
}
