/*
 * An edit panel for a trade that works on a clone of the trade it is given and shows that clone in
 * a CtlTradeStateView with OK and Cancel buttons. OK marks the edits accepted and sets the hosting
 * form's DialogResult to OK. Cancel drops the edits by recloning the initial state and sets
 * Cancel. InitialState stays the object passed in, and callers read CurrentState and IsDirty
 * afterwards.
 */
#region Using Directives
using System;
using System.ComponentModel;
using ValbeZa.Controls.EditTradingData;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
#endregion

namespace TradeEditing
{
    internal class TradeEditDialog : AlroniaBaseUserControl
    {
        #region Constructor
		private readonly TradeState _initialState;
		private TradeState _currentState;
		private bool _isDirty;
		private IContainer components;
		private NButton btnOk;
		private NButton btnCancel;
		private CtlTradeStateView tradeStateView;

		public TradeState InitialState => _initialState;

		/// <summary>
		/// The copy of the initial state that is edited.
		/// </summary>
		public TradeState CurrentState
		{
			get => _currentState;
			private set
			{
				_currentState = value;
				if (tradeStateView != null)
					tradeStateView.TradeState = value;
			}
		}

		/// <summary>
		/// Set once OK accepts the edits, cleared when Cancel drops them.
		/// </summary>
		public bool IsDirty
		{
			get => _isDirty;
			set => _isDirty = value;
		}

        public TradeEditDialog(TradeState pTrade, EditTradingDataMode pMode)
		{
			this._initialState = pTrade;
			// This runs before InitializeComponent, so tradeStateView is still null and the setter
			// skips it; InitializeComponent then hands the clone to the view.
			this.CurrentState = (TradeState)pTrade.Clone();
			InitializeComponent();
			tradeStateView.Mode = pMode;
		}
		#endregion

		#region event handlers 
		
		private void btnOk_Click(object sender, EventArgs e)
		{
			IsDirty = true;
			var form = FindForm();
			if (form != null)
				form.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			IsDirty = false;
			CurrentState = (TradeState)_initialState.Clone();
			var form = FindForm();
			if (form != null)
				form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// The view is given CurrentState again on every visibility change.
			tradeStateView.TradeState = CurrentState;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			tradeStateView = new CtlTradeStateView();
			btnOk = new NButton();
			btnCancel = new NButton();
			SuspendLayout();
			tradeStateView.Location = new System.Drawing.Point(0, 0);
			tradeStateView.Size = new System.Drawing.Size(660, 330);
			tradeStateView.Name = "tradeStateView";
			tradeStateView.TradeState = _currentState;
			btnOk.Location = new System.Drawing.Point(315, 337);
			btnOk.Size = new System.Drawing.Size(115, 24);
			btnOk.Name = "btnOk";
			btnOk.Text = "OK";
			btnOk.Click += btnOk_Click;
			btnCancel.Location = new System.Drawing.Point(439, 337);
			btnCancel.Size = new System.Drawing.Size(117, 24);
			btnCancel.Name = "btnCancel";
			btnCancel.Text = "Cancel";
			btnCancel.Click += btnCancel_Click;
			Controls.Add(tradeStateView);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			Name = "TradeEditDialog";
			Size = new System.Drawing.Size(660, 376);
			ResumeLayout(false);
		}
	}
}
