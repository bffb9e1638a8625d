namespace ValbeZa.Plugins
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Represents interface for datafeed's resource that stores trader positions.
    /// </summary>
    public interface IDatafeedPositions : IDatafeed
    {
        #region Public Events

        /// <summary>
        /// Occurs when [position changed].
        /// </summary>
        event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        #endregion

        /// <summary>
        /// Snapshot of positions; changes after that arrive through PositionChanged.
        /// </summary>
        IEnumerable<DatafeedPosition> GetOpenedPositions();
    }

    /// <summary>
    /// Feed that can refresh positions on request for an account and instruments, with results sent
    /// to the callback.
    /// </summary>
    public interface IDatafeedPositionsUpdater : IDatafeedPositions
    {
        void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback);
    }
}
