namespace ValbeZa.Custom
{
    public class CotNewInstrument
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string ExchangeCode { get; set; }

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
