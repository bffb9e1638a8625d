/*
 * Holds an absolute limit price for a stop-limit order and returns it unchanged, whatever the
 * instrument or stop price.
 */
using System;
using Newtonsoft.Json;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class StopLimitFixPriceBehavior : StopLimitPriceBehavior
    {
        private double _limitPrice;

        [JsonConstructor]
        public StopLimitFixPriceBehavior(double limitPrice)
        {
            _limitPrice = limitPrice;
        }

        public override double GetLimitPrice(IInstrument instrument, double stop)
        {
            return _limitPrice;
        }

        public override string GetLimitPriceString()
        {
            return FormatLimitPrice(_limitPrice);
        }

        private string FormatLimitPrice(double price)
        {
            // Values at or below -1.5 yield null instead of text, so -2 has no string form while
            // -1 still prints as "-1".
            if(price <= -1.5)  
                return null;          
            return price.ToString();
        }
    }
}
