/*
 * Event payload carrying an expert handle, a symbol and one MqlRates bar. All three are read-only,
 * exposed through getter-only properties over readonly fields.
 */
namespace MtApi5
{
    using System;

    public class Mt5TimeBarArgs : EventArgs
    {
        #region Fields

        private readonly int _expertHandle;
        private readonly string _symbol;
        private readonly MqlRates _rates;

        #endregion Fields

        public int ExpertHandle
        {
            get { return _expertHandle; }
        }

        public string Symbol
        {
            get { return _symbol; }
        }

        public MqlRates Rates
        {
            get { return _rates; }
        }
    }
}
