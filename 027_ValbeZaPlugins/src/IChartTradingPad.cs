/*
 * Declares a trading pad control that is handed its chart, instrument and time frame through
 * SetParameters.
 */
namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion

    public interface IChartTradingPad : IControl
    {
        /// <summary>
        /// Takes the concrete Instrument and TimeFrame types rather than their interfaces.
        /// </summary>
        void SetParameters(IChart chart, Instrument instrument, TimeFrame tf);
    }
}
