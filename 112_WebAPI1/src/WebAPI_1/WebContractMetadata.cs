using google.protobuf;

namespace WebAPI_1
{
    /// <summary>
    /// An option contract the gateway resolved for an instrument: its symbol and expiration, from
    /// the contract metadata (last trading date, milliseconds from the session's base time).
    /// </summary>
    public class WebContractMetadata
    {
        public WebContractMetadata(ContractMetadata metadata, System.DateTime lastTradingDate)
        {
            Metadata = metadata;
            var since1970 = lastTradingDate - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            Expiration = new Timestamp { seconds = (long)since1970.TotalSeconds };
        }

        public ContractMetadata Metadata { get; }

        public string ContractSymbol => Metadata.contract_symbol;

        public Timestamp Expiration { get; }
    }
}
