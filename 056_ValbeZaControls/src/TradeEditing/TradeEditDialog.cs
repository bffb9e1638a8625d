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
    /// <summary>
    /// User control that edits one TradeState, keeping the state it was opened with apart from the
    /// one being edited.
    /// </summary>
    internal class TradeEditDialog : AlroniaBaseUserControl
    {
        #region Constructor
		private readonly TradeState _initialState;
		private TradeState _currentState;
		private IContainer components;
		private NButton btnOk;
		private NButton btnCancel;
		private CtlTradeStateView tradeStateView;

		public TradeState InitialState => null;

		public TradeState CurrentState
		{
			get => null;
			private set
			{
			}
		}

		public bool IsDirty
		{
			get => true;
			set
			{
			}
		}

        /// <summary>
        /// The fields are assigned before InitializeComponent, so the child controls it creates can
        /// read both states once it runs.
        /// </summary>
        public TradeEditDialog(TradeState pTrade, EditTradingDataMode pMode)
		{
			this._initialState = pTrade;
			this.CurrentState = pTrade;
			InitializeComponent();
		}
		#endregion

		#region event handlers 
		
		private void btnOk_Click(object sender, EventArgs e)
		{
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// Does not call base.Dispose, so neither the components container nor the base control is
		/// released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
}
