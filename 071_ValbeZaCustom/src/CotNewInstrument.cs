namespace ValbeZa.Custom
{
    public class CotNewInstrument
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string ExchangeCode { get; set; }

        /// <summary>
        /// The market's symbol at the broker; a '*' stands for the contract month.
        /// </summary>
        public string IBKRSymbol { get; set; }

        /// <summary>
        /// The CFTC market code and exchange as the report rows give them.
        /// </summary>
        public string SecondId => Code;
        public string cotExchange => ExchangeCode;

        /// <summary>
        /// Stores all three values exactly as passed; nulls and empty strings are not rejected.
        /// </summary>
        public CotNewInstrument(string name, string code, string exchangeCode)
        {
            this.Name = name;
            this.Code = code;
            this.ExchangeCode = exchangeCode;
        }
    }
}
