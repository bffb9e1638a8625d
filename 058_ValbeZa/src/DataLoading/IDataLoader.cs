/*
 * Contract for loaders that run a data request, allow cancelling, and signal state changes.
 */
namespace DataLoading
{
    using System;

    internal interface IDataLoader
    {
        bool IsLoading { get; }

        bool IsOnceLoaded { get; }

        event EventHandler LoadStateChanged;

        void CancelLoading();

        void LoadData(DataLoadRequest request);
    }
}
