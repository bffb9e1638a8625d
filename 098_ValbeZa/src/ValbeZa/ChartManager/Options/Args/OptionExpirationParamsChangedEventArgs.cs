/*
 * Event payload that hands an ExpirationParams instance to subscribers; it stores the reference as
 * given, including null, and exposes it only internally.
 */
using System;

namespace ValbeZa.ChartManager.Options.Args
{
    public class OptionExpirationParamsChangedEventArgs :
        EventArgs
    {
        private readonly ExpirationParams _params;
        public OptionExpirationParamsChangedEventArgs(ExpirationParams @params)
        {
            _params = @params;
        }
        internal ExpirationParams GetExpirationParams()
        {
            return _params;
        }
    }
}
