/*
 * Empty base class that the brokerage server request models derive from.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace ValbeZa.RalvoZa.Models.Request
{
    public class BrokerageServerRequestBase
    {
        public BrokerageServerRequestBase()
        {
        }
    }
}
