namespace ValbeZa.API.Backtesting
{
    using ValbeZa.Helper.TradingManager;

    /// <summary>
    /// Holds per-run tracking state for one position during a backtest. Fields are public so the
    /// run can update them directly.
    /// </summary>
    internal sealed class PositionWrapper
    {
        /// <summary>
        /// The original position
        /// </summary>
        public readonly Position Position;

        /// <summary>
        /// Position state
        /// </summary>
        public PositionStateWrapper State;
        /// <summary>
        /// Entry execution
        /// </summary>
        public Execution EntryExecution;

        /// <summary>
        /// Initializes a new <see cref="PositionWrapper" />.
        /// </summary>
        public PositionWrapper(Position position)
        {
        }
    }
}
