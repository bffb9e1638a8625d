#region Using declarations
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper.WMsFilters;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Nevron;
#endregion

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Implements a client agent "progress service" process execution and show progress.
	/// </summary>
	internal sealed class CtrProgressService : AlroniaBaseUserControl, IProgressService, IDisposable
	{
        #region Fields

	    private readonly IGuiManager _guiManager;
	    private readonly IWin32Window _owner;
        private ProgressStyle _progressStyle;

        private bool _disposed = false;
	    private UserInputMessageFilter _userInputMessageFilter;
	    private EventHandler _userStopRequest;

	    private IContainer components;
	    private Panel pnlProgress;
	    private NButton btnStop;

	    #endregion

		#region Construction & Destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="CtrProgressService"/> class.
		/// </summary>
		/// <param name="guiManager">The GUI manager instance.</param>
		/// <param name="owner">The owner window.</param>
		public CtrProgressService(IGuiManager guiManager, IWin32Window owner)
		{
            ///
            /// This call is required by the Windows.Forms Designer.
            /// 
			InitializeComponent();

			_guiManager = guiManager;
			_owner = owner;
		}
		#endregion

        #region Public Methods

        /// <summary>
        /// Handles the closing of the pane.
        /// </summary>
        public override void OnClosing(ref bool cancel)
	    {
	        // A close that was already cancelled is left alone. Any other close is always
	        // cancelled, so the pane can only be closed from code through ClosePane in Close().
	        if (cancel)
	            return;

            // This blocks the user from closing the progress window by hand.
            cancel = true;
	    }
		#endregion

		#region IProgressService implementation

		#region Properties

        /// <summary>
        /// Gets/sets the current name.
        /// </summary>
        /// <value>Current name.</value>
        string IProgressService.Name{ get; set; }

		/// <summary>
		/// Gets/sets a value indicating if the user should be able to cancel the operation.
		/// </summary>
		/// <value>Indicates if the user should be able to cancel the operation.</value>
		bool IProgressService.AllowUserStop{ get; set; } = true;

        /// <summary>
        /// Gets/sets a value indicating the style of the progress bar.
        /// </summary>
        /// <value>Style of the prog bar.</value>
        ProgressStyle IProgressService.ProgressStyle
		{ 
			get
			{
				return _progressStyle;
			}
			set
			{
			    // Setting the style it already has does nothing. The default style is never
			    // applied to the bar, because OnSetProgressStyle only runs when the value changes.
			    if (value == _progressStyle)
			        return;

                _progressStyle = value;

                OnSetProgressStyle(_progressStyle);
			}
		}

		/// <summary>
		/// The maximum of the progress bar.
		/// </summary>
		/// <value>Maximum of progress bar.</value>
		int IProgressService.Maximum
		{
			get { return ProgressControl.Maximum; }
			// The bar is created lazily on first access, so setting Maximum or Minimum can be what
			// adds the bar to the panel.
			set { ProgressControl.Maximum = value; }
		}

		/// <summary>
		/// The minimum of the progress bar.
		/// </summary>
		/// <value>Minimum of progress bar.</value>
		int IProgressService.Minimum
		{
			get { return ProgressControl.Minimum; }
			set { ProgressControl.Minimum = value; }
		}

		/// <summary>
		/// The current progress.
		/// </summary>
		/// <value>Current progress.</value>
		int IProgressService.Current
		{
			get { return ProgressControl.Value; }
			// The value goes straight to the bar, and the bar enforces the Minimum..Maximum range.
			set { ProgressControl.Value = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the service has been disposed.
		/// </summary>
		bool IProgressService.IsDisposed
		{
			get { return _disposed; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the control that can be used to parent any visual progress elements.
		/// </summary>
		/// <returns>The parent control for the progress elements.</returns>
		Control IProgressService.GetProgressWindow()
		{
			// Return this.
			return this;
		}

        /// <summary>
        /// Show the progress control.
        /// </summary>
        void IProgressService.Show()
	    {
	        _guiManager.ContentPaneStateChanged(PaneChangeReason.Add);
	        _guiManager.CreateWindow(this, ((IProgressService)this).Name ?? Name, new CreateWindowSettings { WindowTitle = ((IProgressService)this).Name, ForceShowInCenter = true }, _owner)?.Show();
	    }

        /// <summary>
        /// Show the progress control.
        /// </summary>
        /// <param name="showDelay">Show delay before showing the control, if the control will be closed before this delay has elapsed the control will not be shown.</param>
        void IProgressService.Show(TimeSpan showDelay)
	    {
            // As ShowModal(showDelay): not shown when closed before the delay has elapsed.
            new Thread(() =>
            {
                Thread.Sleep(showDelay);
                if (!_disposed && !IsDisposed)
                    _guiManager.Owner.BeginInvoke(new Action(() => { ((IProgressService)this).Show(); }));
            }) { IsBackground = true }.Start();
	    }

	    /// <summary>
	    /// Show the progress modally.
	    /// </summary>
	    /// <param name="showDelay">Show delay before showing the control, if the control will be closed before this delay has elapsed the control will not be shown.</param>
	    void IProgressService.ShowModal(TimeSpan showDelay)
        {
            // This is a background thread, so it will not keep the process alive. If Close or
            // Dispose happens within showDelay, the window is never shown.
            new Thread(() =>
            {
                // Wait for the show delay.
                Thread.Sleep(showDelay);

                // Show the window if it was not closed in the meantime.
                if (!_disposed && !IsDisposed)
                    _guiManager.Owner.BeginInvoke(new Action(() => { ((IProgressService)this).ShowModal(); }));
            }) { IsBackground = true }.Start();
	    }

        /// <summary>
        /// Show the progress modally.
        /// </summary>
        void IProgressService.ShowModal()
		{
			try
			{
				// The pane change is announced before the modal pane is shown.
				_guiManager.ContentPaneStateChanged(PaneChangeReason.Add);

			    _guiManager.ShowModalContentPane(this, false);
			}
			catch(Exception ex)
			{
				// Only the message of the original exception is passed on, not its stack trace.
				Log.Error("Unable to show modal progress window:"+ex.Message);
			}
		}

        /// <summary>
        /// Close the progress control.
        /// </summary>
        void IProgressService.Close()
		{
            if (this.IsDisposed)
                return;

		    // Close can be called from worker threads, so it posts itself back to the UI thread
		    // and returns at once without waiting.
		    if (this.InvokeRequired)
		    {
		        BeginInvoke(new Action(()=> { ((IProgressService)this).Close(); }));
		        return;
		    }

            // ClosePane is used because OnClosing cancels every close that is not already
            // cancelled.
            ClosePane();
		}

        /// <summary>
        /// Disposes the service.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Set the disposing flag. Be careful, this can be called from different threads (due to calling of Invoke/BeginInvoke in Close() method),
            // all concurrent instance methods should not assume that the window has not been disposed during the method execution (depending on call timing
            // it is even possible that those methods been called AFTER Dispose()).
            _disposed = true;
        }
        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Indicating the user wants to cancel the operation
        /// </summary>
        public event System.EventHandler UserStopRequest
	    {
            add
            {
                _userStopRequest += value;
            }
            remove
            {
                _userStopRequest -= value;
            }
	    }
		#endregion

        #region Private Methods

        /// <summary>
        /// Initializes the user control.
        /// </summary>
        private void InitializeProgressControl()
	    {
	        _userInputMessageFilter = new UserInputMessageFilter();
	        // Input is filtered on the window, the pane and this control all together.
	        _userInputMessageFilter.AddFilteredWindow(ParentContentWindow);
            _userInputMessageFilter.AddFilteredWindow(ParentContentPane);
            _userInputMessageFilter.AddFilteredWindow(this);
            _userInputMessageFilter.ActiveChanged += new EventHandler(OnUserActiveChanged);
        }

        /// <summary>
        /// Handles the data bar value with the correct settings.
        /// </summary>
        void OnSetProgressStyle(ProgressStyle style)
		{
			// Switch on the style type.
			switch(style)
			{
				case ProgressStyle.Normal:
					ProgressControl.ProgressBarStyle = NProgressBarStyle.Block;
					break;

				case ProgressStyle.Wait:
					ProgressControl.ProgressBarStyle = NProgressBarStyle.Continuous;
					break;
			}
		}

        /// <summary>
        /// The progress bar of the progress panel.
        /// </summary>
        /// <value>The current bar control.</value>
	    private NProgressBar ProgressControl
	    {
	        get
	        {
	            // Get the bar of the progress panel.
	            var progressBar = pnlProgress.Controls.OfType<NProgressBar>().FirstOrDefault();
	            // The first NProgressBar in the panel is reused, so exactly one bar is created per
	            // panel.
	            if (progressBar != null)
	                return progressBar;

	            // Create the bar.
	            progressBar = new NProgressBar { Dock = DockStyle.Fill };
	            pnlProgress.Controls.Add(progressBar);

	            return progressBar;
	        }
        }

	    #endregion

        #region Event Handlers
        
        /// <summary>
        /// The stop request is raised once when the filter becomes active. Then the filter is torn
        /// down in the reverse order of registration and rebuilt, so it can fire again.
        /// </summary>
        private void OnUserActiveChanged(object sender, EventArgs e)
        {
            if (_userInputMessageFilter.Active)
            {
                // Notify the listeners about the stop request.
                _userStopRequest?.Invoke(this, new EventArgs());

                _userInputMessageFilter.RemoveFilteredWindow(this);
                _userInputMessageFilter.RemoveFilteredWindow(ParentContentPane);
                _userInputMessageFilter.RemoveFilteredWindow(ParentContentWindow);
                // The old filter is disposed before a new one is made, so two filters never run at
                // the same time.
                _userInputMessageFilter.Dispose();
                _userInputMessageFilter = null;

                InitializeProgressControl();
            }
        }
        #endregion

        #region Overrides of Control

        /// <summary>
        /// Starts watching the user's input once the control stands in its window.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeProgressControl();
        }

        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing"><value>true</value> To clean up both managed and unmanaged resources. Otherwise, <value>false</value> to clean up only the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The filter is registered with the application: it goes with the control.
            if (disposing && _userInputMessageFilter != null)
            {
                _userInputMessageFilter.Dispose();
                _userInputMessageFilter = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProgress = new Panel();
            this.btnStop = new NButton();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlProgress.Location = new Point(12, 12);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new Size(376, 24);
            this.pnlProgress.TabIndex = 0;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnStop.Location = new Point(304, 46);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(84, 26);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "Stop";
            // 
            // CtrProgressService
            // 
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.pnlProgress);
            this.Name = "CtrProgressService";
            this.Size = new Size(400, 84);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
