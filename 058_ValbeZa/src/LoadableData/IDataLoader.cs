/*
 * Contract for loading data from a LoadRequest, exposing loading state and signaling its changes
 * through an event.
 */
using System;

using ValbeZa.Plugins.Features;
using LoadRequests;

namespace LoadableData
{
    /// <summary>
    /// Loading calendar events.
    /// </summary>
    interface IDataLoader
    {
        bool IsLoading { get; }
        bool IsOnceLoaded { get; }

        event EventHandler LoadStateChanged;
        void LoadData(LoadRequest p);
        void CancelLoading();
    }
}
