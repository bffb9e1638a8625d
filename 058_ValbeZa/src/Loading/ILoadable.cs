/*
 * Contract for loading data from a request, with cancellation, loading and loaded-once flags, and
 * a state-change event.
 */
using System;

namespace Loading
{
    #region Interfaces

    interface ILoadable
    {
        bool IsLoading { get; }
        bool IsOnceLoaded { get; }
        event EventHandler LoadStateChanged;

        void CancelLoading();
        void LoadData(Requests.LoadRequest days);
    }

    #endregion
}
