using ValbeZa.Plugins;

namespace ValbeZa.GF
{
    /// <summary>The GF connection's parameters, as its connect panel gives them.</summary>
    public sealed class GFDatafeedConnectParameters : DatafeedConnectParameters
    {
        public const string ModeKey = "ConnectionMode";
        public const string LoginKey = "Login";
        public const string PasswordKey = "Password";
        public const string ShowGFInstrumentsKey = "ShowGFInstruments";

        public GFDatafeedConnectParameters(GFConnectionMode mode, string login, string password, bool showGFInstruments)
        {
            this[ModeKey] = mode;
            this[LoginKey] = login;
            this[PasswordKey] = password;
            this[ShowGFInstrumentsKey] = showGFInstruments;
        }
    }
}
