/*
 * Quote request built on the order request. It adds the quote's enabled flag, symbol, exchange,
 * currency, description, volume, source, bid, ask and label, each held in its own private field
 * with a get and set method that store and return the value unchanged. Nothing is validated or
 * derived, and the request is sent as GET with an Init that does no setup.
 */
namespace QuoteRequests
{
    using Newtonsoft.Json;
    using Trading.Orders;
    using ValbeZa.Tradier;

    internal class QuoteRequest
        : OrderRequest
    {
        #region Properties

        /// <summary>
        /// Both ids go straight to the base constructor; this class adds no route or query
        /// parameters of its own.
        /// </summary>
        public QuoteRequest(string accountId, string orderNumber)
            : base(accountId, orderNumber)
        {
        }


        /// <summary>
        /// Starts false until SetEnabled is called.
        /// </summary>
        private bool enabled;
        public bool GetEnabled() => enabled;
        public void SetEnabled(bool value)
        {
            enabled = value;
        }

        private string symbol;
        public string GetSymbol() => symbol;
        public void SetSymbol(string value)
        {
            symbol = value;
        }

        private string exchange;
        public string GetExchange() => exchange;
        public void SetExchange(string value)
        {
            exchange = value;
        }

        private string currency;
        public string GetCurrency() => currency;
        public void SetCurrency(string value)
        {
            currency = value;
        }

        private string description;
        public string GetDescription() => description;
        public void SetDescription(string value)
        {
            description = value;
        }

        private long volume;
        public long GetVolume() => volume;
        public void SetVolume(long value)
        {
            volume = value;
        }

        private string source;
        public string GetSource() => source;
        public void SetSource(string value)
        {
            source = value;
        }

        /// <summary>
        /// Bid and ask default to zero, so an unset price cannot be told apart from a zero quote.
        /// </summary>
        private double bid;
        public double GetBid() => bid;
        public void SetBid(double value)
        {
            bid = value;
        }

        private double ask;
        public double GetAsk() => ask;
        public void SetAsk(double value)
        {
            ask = value;
        }

        private string label;
        public string GetLabel() => label;
        public void SetLabel(string value)
        {
            label = value;
        }

        public override System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Get;
        #endregion

        public override void Init()
        {
        }
    }
}
