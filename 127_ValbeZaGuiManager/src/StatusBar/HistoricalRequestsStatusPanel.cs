/*
 * Shows how far a batch of historical data requests has progressed, as a percentage in a progress
 * bar. InvalidateProgress stores the counts under a lock, marks progress active, sets the bar at
 * once and starts a 500 ms timer whose ticks reapply the same value. HideProgress clears the
 * active flag, after which ticks leave the bar as it is.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed class HistoricalRequestsStatusPanel : Nevron.UI.WinForm.Controls.NStatusBarPanel
    {
        #region member
        private readonly HistoryRequestsProgressBar historyRequestsProgressBar;
        /// <summary>
        /// Guards the counts and the active flag, which callers and timer ticks both use.
        /// </summary>
        private readonly object _histrotyProgressSyncLock = new object();
        private volatile bool _progressActive;
        private int _processedRequestsCount;
        private int _totalRequestsCount;
        private ValbeZa.Controls.AlroniaTimer timer;
        private System.ComponentModel.IContainer components = null;
        private int _requestedBarsCount;
        #endregion member

        #region constructor
        public HistoricalRequestsStatusPanel()
        {
            historyRequestsProgressBar = new HistoryRequestsProgressBar();
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer = new ValbeZa.Controls.AlroniaTimer(components);
            timer.Interval = 500;
            timer.Tick += timer_Tick;
            historyRequestsProgressBar.Dock = DockStyle.Fill;
            Layouts.Add(historyRequestsProgressBar);
            Width = 100;
        }

        #endregion constructor

        #region private methods
        private void SetProgressValue()
        {
            // lock access to progress properties
            lock (_histrotyProgressSyncLock)
            {
                // check if progess is still activated
                if (!_progressActive || _totalRequestsCount <= 0)
                    return;

                // fill the progress bar
                historyRequestsProgressBar.Value = _processedRequestsCount * 100 / _totalRequestsCount;
            }
        }
        #endregion private methods

        #region public methods
        public void InvalidateProgress(int processedRequestsCount, int totalRequestsCount, int requestedBarsCount)
        {
            lock (_histrotyProgressSyncLock)
            {
                _processedRequestsCount = processedRequestsCount;
                _totalRequestsCount = totalRequestsCount;
                _requestedBarsCount = requestedBarsCount;

                _progressActive = true;

                SetProgressValue();

                timer.Start();
            }
        }

        /// <summary>
        /// Hides the progress.
        /// </summary>
        public void HideProgress()
        {
            lock (_histrotyProgressSyncLock)
            {
                _progressActive = false;
            }
        }
        #endregion public methods

        #region private methods
        void timer_Tick(object sender, EventArgs e)
        {
            SetProgressValue();
        }
        #endregion private methods
    }
}
