using System;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using LoadableData;
using LoadRequests;

namespace GridLoading
{
    /// <summary>
    /// Base of the calendar grids: a control that loads its rows for a period on request and tells when its load state changes.
    /// </summary>
    internal abstract class DataLoadingControl : AlroniaBaseUserControl, IDataLoader
    {
        protected abstract AlroniaDataGridView DataGrid { get; }

        public abstract bool IsLoading { get; }

        public bool IsOnceLoaded { get; protected set; }

        public event EventHandler LoadStateChanged;

        public abstract void CancelLoading();

        public abstract void LoadData(LoadRequest request);

        protected virtual void RaiseLoadStateChanged()
        {
            LoadStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
