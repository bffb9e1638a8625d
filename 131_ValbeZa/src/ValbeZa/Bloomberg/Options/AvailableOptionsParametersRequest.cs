  /*
   * Declares the request for an instrument's available option parameters: its constructor takes
   * the master instrument, a future expiration as number and text, and the completion source for
   * the result.
   */
  using System.Threading.Tasks;

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Bloomberg.Options
{
    internal class AvailableOptionsParametersRequest : ValbeZa.Helper.OptionsTaskRequest
    {
        internal int RequestId { get; }

        internal string Label { get; }

        public AvailableOptionsParametersRequest(IInstrument masterInstrument, int futureExpirationAsInt, string futureExpirationAsString, TaskCompletionSource<AvailableOptionsParameters> taskCompletionSource)
        {
        }

        public override string ToString()
        {
            return null;
        }
    }
}
