/*
 * Defines how a stop-limit order's limit price is derived from its stop price, and stores the
 * chosen behavior in an order's custom data under one shared key. SetBehavior writes the behavior
 * onto an order to place. GetBehavior reads it back and yields null when nothing is stored or the
 * stored object is of another type. ParseLimitPriceStr turns user text into a behavior, where a
 * trailing "t" selects a tick offset and anything else a fixed price. It then returns the price
 * that behavior computes.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;

using System.Xml.Schema;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public abstract class StopLimitPriceBehavior
    {
        public const string StopLimitPriceBehaviorKey = "StopLimitPriceBehavior";
        public abstract double GetLimitPrice(IInstrument instrument, double stop);
        public abstract string GetLimitPriceString();

        public static StopLimitPriceBehavior GetBehavior(TradingOrderCustomData customData)
        {
            // The assert flags null only in debug builds, and the following check still returns
            // null in release builds.
            Debug.Assert(customData != null);
            if (customData == null)
                return null;

            var restoredOrder = customData.GetData(StopLimitPriceBehaviorKey);
            return restoredOrder as StopLimitPriceBehavior;
        }

        public static void SetBehavior(Order4Place order4Place, StopLimitPriceBehavior behavior)
        {
            Debug.Assert(order4Place != null && order4Place.CustomData != null);
            if (order4Place == null || order4Place.CustomData == null)
                return;

            order4Place.CustomData.AddData(StopLimitPriceBehaviorKey, behavior);
        }

        /// <summary>
        /// Parses the given string into a limit price
        /// </summary>
        /// <param name="limitPriceStr">The limitPrice as a sring</param>
        /// <param name="instrument"></param>
        /// <param name="stopPrice"></param>
        /// <param name="priceBehavior">the behavior class that matches the given string</param>
        /// <returns>The calculated limit price</returns>
        public static double ParseLimitPriceStr(string limitPriceStr, IInstrument instrument, double stopPrice, out StopLimitPriceBehavior priceBehavior)
        {
            if (limitPriceStr.EndsWith("t"))
            {
                var temp = limitPriceStr;
                // Cuts at the first "t", so "5t" gives "5", which ToInt then parses as the tick
                // count.
                limitPriceStr = temp.Substring(0, temp.IndexOf("t", StringComparison.Ordinal));
                priceBehavior = new StopLimitDeviancePriceBehavior(limitPriceStr.ToInt());
            }
            else
            {
                priceBehavior = new StopLimitFixPriceBehavior(limitPriceStr.ToDouble());
            }

            return priceBehavior.GetLimitPrice(instrument, stopPrice);
        }

    }
}
