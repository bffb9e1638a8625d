/*
 * Order-submission request: every field of a replace request plus the target Symbol, with its own
 * Validate override.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Models.Request
{
    public class SubmitOrderRequest : ReplaceOrderRequest
    {
        public string Symbol { get; set; }

        public SubmitOrderRequest() { }

        public SubmitOrderRequest(ITradingOrder order,
                                    string orderNumber)
        {
        }

        public override void Validate() { }
    }
}
