namespace ValbeZa.Plugins
{
    /// <summary>
    /// NOTE: This is the same IUpdatedBars interface that is defined in API.
    /// But here, it is defined as an interface in Plugins structure.
    /// This was needed because BarCollection, which is a Struct, needs it and this
    /// Struct cannot reference a class in API because of circular referencing reason (i.e. At load time,
    /// API references Struct and Struct also references API = circular referencing).
    /// 
    /// IMPORTANT: The interface signature (method and property names) must be exactly the same as the interface
    /// in API.
    /// </summary>

    public interface IUpdatedBars : System.Collections.Generic.IReadOnlyList<Bar>
    {
        /// <summary>
        /// Instrument for bars
        /// </summary>
        Instrument Instrument { get; }

        /// <summary>
        /// TimeFrame for bars
        /// </summary>
        TimeFrame TimeFrame { get; }

        /// <summary>
        /// Last updated bars
        /// </summary>
        int LastUpdatedIndex { get; }

        /// <summary>
        /// Flag that indicates that the bars was initialised
        /// </summary>
        bool JustInited { get; }

        /// <summary>
        /// Total ticks
        /// </summary>
        long TotalTicks { get; }

        /// <summary>
        /// Ticks for last bar
        /// </summary>
        int Ticks4LastBar { get; }

        /// <summary>
        /// Flag to indicate that it's a new candle
        /// </summary>
        bool IsNewCandle { get; }

        /// <summary>
        /// Core function
        /// </summary>
        int SynchronizeWithLocalStore(IBarStore localStore);

        /// <summary>
        /// Core function with callback
        /// </summary>
        /// <param name="callback">The is bar valid delegate.</param>
        int SynchronizeWithLocalStore(IBarStore localStore,
                                             IsBarValidDelegate callback);

        /// <summary>
        /// Syncronize client with new updated bars
        /// </summary>
        void SynchronizeWithIncrementalUpdates(IBarStore localStore,                              
                                                      IsBarValidDelegate callback,
                                                      SynchronizeWithIncrementalUpdatesDelegate updatesHandler,
                                                      ref Bar lastBarInUpdate);
    }
}
