/*
 * Carries a single details string, fixed at construction and read back through Details, as an
 * IActivationMessage.
 */
#region Using directives

using ValbeZa.Plugins.TelteNor;

#endregion

namespace ValbeZa.Core.AlroniaMainService
{
    internal sealed partial class ActivationMessage : IActivationMessage
    {
        private readonly string _details;

        public ActivationMessage(string details)
        {
            _details = details;
        }

        public string Details => _details;
    }
}
