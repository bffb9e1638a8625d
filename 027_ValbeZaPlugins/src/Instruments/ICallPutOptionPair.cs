using System;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Represents a call put option pair.
    /// </summary>
    public interface ICallPutOptionPair
    {
        /// <summary>
        /// Gets the corresponding put option.
        /// Contains a reference to itself, if the inherited instance is a put option.
        /// </summary>
        /// <value>The corresponding put option.</value>
        IInstrument PutOption { get; }

        /// <summary>
        /// Gets the corresponding call option.
        /// Contains a reference to itself, if the inherited instance is a call option.
        /// </summary>
        /// <value>The corresponding call option.</value>
        IInstrument CallOption { get; }

        /// <summary>
        /// Gets the strike.
        /// </summary>
        /// <value>The strike.</value>
        double Strike { get; }

        #region Call values

        /// <summary>
        /// Gets the time of the last update for the call option.
        /// </summary>
        DateTime? CallsTime { get; }

        /// <summary>
        /// Gets the theta for the call option.
        /// </summary>
        double? CallTheta { get; }

        /// <summary>
        /// Gets the Vega for the call option.
        /// </summary>
        double? CallVega { get; }

        /// <summary>
        /// Gets the gamma for the call option.
        /// </summary>
        double? CallGamma { get; }

        /// <summary>
        /// Gets the implied volatility for the call option.
        /// </summary>
        double? CallImpliedVolatility { get; }

        /// <summary>
        /// Gets the open interest for the call option.
        /// </summary>
        double? CallOpenInterest { get; }

        /// <summary>
        /// Gets the volume for the call option.
        /// </summary>
        double? CallVolume { get; }

        /// <summary>
        /// Gets the ask price for the call option.
        /// </summary>
        double? CallAsk { get; }

        /// <summary>
        /// Gets the bid price for the call option.
        /// </summary>
        double? CallBid { get; }

        /// <summary>
        /// Gets the last price for the call option.
        /// </summary>
        double? CallLast { get; }

        /// <summary>
        /// Gets the delta for the call option.
        /// </summary>
        double? CallsDelta { get; }

        /// <summary>
        /// Gets the bid size for the call option.
        /// </summary>
        double? CallBidSize { get; }

        /// <summary>
        /// Gets the ask size for the call option.
        /// </summary>
        double? CallAskSize { get; }

        #endregion

        #region Put values

        /// <summary>
        /// Gets the time of the last update for the put option.
        /// </summary>
        DateTime? PutsTime { get; }

        /// <summary>
        /// Gets the theta for the put option.
        /// </summary>
        double? PutsTheta { get; }

        /// <summary>
        /// Gets the Vega for the put option.
        /// </summary>
        double? PutsVega { get; }

        /// <summary>
        /// Gets the gamma for the put option.
        /// </summary>
        double? PutsGamma { get; }

        /// <summary>
        /// Gets the implied volatility for the put option.
        /// </summary>
        double? PutsImpliedVolatility { get; }

        /// <summary>
        /// Gets the open interest for the put option.
        /// </summary>
        double? PutsOpenInterest { get; }

        /// <summary>
        /// Gets the volume for the put option.
        /// </summary>
        double? PutsVolume { get; }

        /// <summary>
        /// Gets the ask price for the put option.
        /// </summary>
        double? PutsAsk { get; }

        /// <summary>
        /// Gets the bid price for the put option.
        /// </summary>
        double? PutsBid { get; }

        /// <summary>
        /// Gets the last price for the put option.
        /// </summary>
        double? PutsLast { get; }

        /// <summary>
        /// Gets the delta for the put option.
        /// </summary>
        double? PutsDelta { get; }

        /// <summary>
        /// Gets the bid size for the put option.
        /// </summary>
        double? PutsBidSize { get; }

        /// <summary>
        /// Gets the ask size for the put option.
        /// </summary>
        double? PutsAskSize { get; }

        #endregion

        #region Calculated values

        /// <summary>
        /// Gets the spread for the call option.
        /// </summary>
        double? CallsSpread { get; }

        /// <summary>
        /// Gets the spread for the put option.
        /// </summary>
        double? PutsSpread { get; }

        /// <summary>
        /// Gets the spread percentage for the put option.
        /// </summary>
        double? PutsSpreadPercentage { get; }

        /// <summary>
        /// Gets the spread percentage for the call option.
        /// </summary>
        double? CallsSpreadPercentage { get; }

        /// <summary>
        /// Gets the mid for the put option.
        /// </summary>
        double? PutsMiddle { get; }

        /// <summary>
        /// Gets the mid for the call option.
        /// </summary>
        double? CallsMiddle { get; }

        #endregion

        /// <summary>
        /// Sets the option update.
        /// </summary>
        /// <param name="update">The update.</param>
        void SetOptionUpdate(OptionUpdate update);

        /// <summary>
        /// Gets the mapped value for the specified option chain column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="inPercent">If set to <c>true</c> returns the value in percent.</param>
        /// <returns>The value for the specified column.</returns>
        double? GetMappedValue(OptionChainColumn column, bool inPercent = false);

        /// <summary>
        /// Gets the mapped value for the specified option chain column.
        /// </summary>
        /// <param name="fieldKey">The column.</param>
        /// <param name="isCall">if set to <c>true</c> is call.</param>
        /// <param name="inPercent">If set to <c>true</c> returns the value in percent.</param>
        /// <returns>The value for the specified column.</returns>
        double? GetMappedValue(OptionUpdateType fieldKey, bool isCall, bool inPercent = false);
    }
}
