/*
 * Server response whose data payload is a list of instrument models.
 */
using ValbeZa.RalvoZa.Models;

using System.Collections.Generic;

namespace ValbeZa.RalvoZa.Models.Response
{
    public class InstrumentsResponse : BrokerageServerResponseBase<List<InstrumentModel>>
    {
        public InstrumentsResponse()
        {
        }
    }
}
