/*
 * Columns of an option chain table, listed as the call fields, then Strike, then the same fields
 * for puts in the same order.
 */
namespace ValbeZa.Plugins
{
    public enum OptionChainColumn
    {
        CallsBidSize,
        CallsBid,
        CallsMiddle,
        CallsAsk,
        CallsAskSize,
        CallsSpread,
        CallsLast,
        CallsVolume,
        CallsOpenInterest,
        CallsImpliedVolatility,
        CallsDelta,
        CallsGamma,
        CallsVega,
        CallsTheta,
        CallsOpenProfitLoss,
        CallsOpenQuantity,
        CallsTimeValue,
        /// <summary>
        /// Strike has value 17, so adding 18 to a call column gives the matching put column; for
        /// example, CallsBid 1 maps to PutsBid 19.
        /// </summary>
        Strike,
        PutsBidSize,
        PutsBid,
        PutsMiddle,
        PutsAsk,
        PutsAskSize,
        PutsSpread,
        PutsLast,
        PutsVolume,
        PutsOpenInterest,
        PutsImpliedVolatility,
        PutsDelta,
        PutsGamma,
        PutsVega,
        PutsTheta,
        PutsOpenProfitLoss,
        PutsOpenQuantity,
        PutsTimeValue
    };
}
