/*
 * A WinForms user control that places, replaces and closes orders for one instrument at a time.
 * Picking a symbol runs SymbolChanged, which moves the level-1 quote subscription to the new
 * instrument, resets the quantity, refills the price boxes from the last quote and rebuilds the FA
 * profile combo. The order-type and time-in-force radio buttons decide which price boxes are shown
 * and what PrepareOrder and SetOrderPrice read from them. Buy and Sell either submit a new
 * Order4Place, or, once ReplaceOrder has stored _order2Replace, send the edited copy or leave
 * replace mode. Trading-manager events re-run InitFA or UpdateFAProfilesEnableStatus, and
 * _suppressFAProfileChange keeps combo changes made by the code from reaching SetFAProfile.
 */
#region

using System;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.TradingGui
{
    #region CtlTrading
    internal partial class CtlTrading : UserControl
    {
        #region Private methods

        /// <summary>
        /// Instrument behind every account lookup, quote read and order in this control. It is null
        /// when no symbol is resolved or the input's instrument is not an Instrument.
        /// </summary>
        private Instrument _currentInstrument;

        /// <summary>
        /// Starts true so that combo changes during construction never reach SetFAProfile. The
        /// constructor clears it at its end, and every change the code makes to the combo sets it
        /// true again inside a try/finally.
        /// </summary>
        private bool _suppressFAProfileChange = true;

        /// <summary>
        /// Read from the global core on each access rather than cached, so it always returns the
        /// manager the core holds at that moment.
        /// </summary>
        private ITradingManager TradingManager
        {
            get { return TradingGui.Current.Core.TradingManager; }
        }
        #endregion

        #region Construction
        /// <summary>
        /// The steps after the DesignMode check reset the control to plain new-order mode and
        /// attach the trading-manager handlers. The FA suppression flag is cleared only after all
        /// of them.
        /// </summary>
        public CtlTrading()
		{
			InitializeComponent();

            txtSymbol.Core = TradingGui.Current.Core;
			txtSymbol.InstrumentSelected += TxtSymbolInstrumentSelected;

            if (this.DesignMode)
                return;

			// ClearReplace calls SymbolChanged, which with no instrument empties the price boxes
			// and runs InitFA(false). SetLimitStopEnabled then hides the price boxes for the
			// default Market type.
			ClearReplace();
			SetLimitStopEnabled();


            // Dispose detaches these same seven handlers, so a handler added here must also be
            // removed there.
            TradingManager.FAAvailable += OnTradingManagerFAAvailable;
		    TradingManager.FAProfileChanged += OnTradingManagerFAProfileChanged;
		    TradingManager.NewTrade += OnTradingManagerNewTrade;
		    TradingManager.TradingDatafeedChanged += OnTradingManagerTradingDatafeedChanged;
		    TradingManager.TradeClosed += OnTradingManagerTradeClosed;
		    TradingManager.TradeChanged += OnTradingManagerTradeChanged;
		    TradingManager.DefaultAccountChanged += OnTradingManagerDefaultAccountChanged;

            _suppressFAProfileChange = false;
		}

	    /// <summary>
	    /// The account is derived from the instrument. With no instrument there is no account, and
	    /// the FA code and InitCommonOrderFields both receive null.
	    /// </summary>
	    private IAccount GetCurrentAccount()
	    {
            if (_currentInstrument == null)
                return null;

            return TradingManager.Accounts.GetAccountByInstrument(_currentInstrument);
	    }

        #endregion

        #region Public methods

        /// <summary>
        /// Puts the control into replace mode for an existing order. It locks the symbol and the
        /// order-type radios, loads the order's prices, time in force and quantity, and relabels
        /// Buy as Replace and Sell as Cancel. Any exception is logged and shown here, not thrown to
        /// the caller.
        /// </summary>
        public void ReplaceOrder(ITradingOrder order)
		{
		    try
		    {
		        // This must be set before the radio buttons are checked below. Their
		        // CheckedChanged handler reaches SetLimitStopEnabled, which then skips
		        // SetLimitStopFields, so the loaded prices are not overwritten by the last quote.
		        _order2Replace = order;

		        // For an order whose mode is not Live, the quantity may be lowered to zero.
		        if (_order2Replace.Mode != OrderMode.Live)
		            nudQuantity.Minimum = 0;

		        grExpires.Enabled = true;
		        rbtnMarket.Enabled = false;
		        rbtnLimit.Enabled = false;
                rbtnStopMarket.Enabled = false;
                rbtnStopLimit.Enabled = false;

		        switch (order.Type)
		        {
		            case OrderType.StopMarket:
		                // A stop-market order has only one price box, so its stop price is shown
		                // in txtPrice. SetOrderPrice reads txtPrice back into StopPrice for this
		                // type.
		                txtPrice.Text = order.Instrument.Round2TickSize(order.StopPrice).ToString();
		                rbtnStopMarket.Checked = true;
		                break;

		            case OrderType.Limit:
		                txtPrice.Text = order.Instrument.Round2TickSize(order.Price).ToString();
		                rbtnLimit.Checked = true;
		                break;

		            case OrderType.StopLimit:
		                txtStopPrice.Text = order.Instrument.Round2TickSize(order.StopPrice).ToString();
		                // The limit text comes from the behavior stored in order.CustomData rather
		                // than from order.Price. This lets SetOrderPrice parse it back with
		                // ParseLimitPriceStr.
		                txtPrice.Text = StopLimitPriceBehavior.GetBehavior(order.CustomData).GetLimitPriceString();
		                rbtnStopLimit.Checked = true;
		                break;

                    case OrderType.Market:
		                rbtnMarket.Checked = true;
		                break;
		        }

		        switch (order.Tif)
		        {
                    case TimeInForce.Day:
		                rbtnDay.Checked = true;
		                break;
		            // Checking Gtd fires RbtnGtdCheckedChanged, which shows the date picker that
		            // is filled next.
		            case TimeInForce.Gtd:
		                rbtnGtd.Checked = true;
                        dtpDateTime.Value = order.Gtd;
                        break;
                    case TimeInForce.Gtc:
		                rbtnGtc.Checked = true;
		                break;
                    case TimeInForce.Ioc:
		                rbtnIoc.Checked = true;
		                break;
		        }

                txtSymbol.Instrument = order.Instrument;
		        txtSymbol.Enabled = false;
		        // NumericUpDown throws ArgumentOutOfRangeException when the value is outside
		        // Minimum..Maximum. The catch below would then show the error and leave the
		        // control partly set up.
		        nudQuantity.Value = order.Quantity;
		        btnBuy.Text = "Replace";
		        btnSell.Text = "Cancel";
                btnSell.ButtonProperties.TooltipInfo.ContentText = "Cancel Replace";
		    }
		    catch (Exception ex)
		    {
                ex.LogErrorAndShowExceptionDialog(TradingGui.Current.Core, this);
		    }
		}
        /// <summary>
        /// The combo is filled again once the control loads, in addition to the fills triggered by
        /// events.
        /// </summary>
        protected override  void OnLoad(EventArgs e)
	    {
	        base.OnLoad(e);
		    InitFA();
        }
		#endregion

        #region Transaction Management
        /// <summary>
        /// Changes to FA availability or the FA profile, the datafeed change and the
        /// default-account change all rebuild the whole combo through InitFA, with default
        /// selection allowed.
        /// </summary>
        private void OnTradingManagerFAAvailable(object sender, EventArgs e)
        {
            InitFA();
        }

        private void OnTradingManagerFAProfileChanged(object sender, EventArgs e)
		{
            InitFA();
		}

		private void OnTradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            InitFA();
        }

        /// <summary>
        /// Trade events only recompute whether the combo is enabled and what it shows for that
        /// trade. The item list is not rebuilt.
        /// </summary>
        private void OnTradingManagerNewTrade(object sender, TradeEventArgs e)
        {
            UpdateFAProfilesEnableStatus(e.Trade);
        }

        private void OnTradingManagerTradeChanged(object sender, TradeEventArgs e)
        {
            // A change flagged as parameters-only leaves the combo untouched.
            if (!e.OnlyParamsChanged)
            {
                UpdateFAProfilesEnableStatus(e.Trade);
            }
        }
        private void OnTradingManagerTradeClosed(object sender, TradeEventArgs e)
        {
            UpdateFAProfilesEnableStatus(e.Trade);
        }

        private void OnTradingManagerDefaultAccountChanged(object sender, EventArgs e)
        {
            InitFA();
        }

        /// <summary>
        /// The combo is locked to a trade's profile while that trade is non-flat and has a profile.
        /// Otherwise it is enabled only for a master FA account. Trades for another instrument,
        /// another account or with no account are ignored. A null trade means the opened trade for
        /// the current account and instrument is looked up here.
        /// </summary>
        private void UpdateFAProfilesEnableStatus(ITradingTrade trade)
        {
            if (_currentInstrument == null)
                return;

            if (trade != null && !trade.Instrument.Equals(_currentInstrument))
                return;

            IAccount account = GetCurrentAccount();
            if (account == null)
            {
                cmbProfile.Enabled = false;
                return;
            }

            // A trade whose account is null is treated like a trade for a foreign account and
            // ignored.
            if (trade != null && (trade.Account == null || !trade.Account.Equals(account)))
                return;

            if (trade == null)
                trade = TradingManager.GetOpenedTrade(account, _currentInstrument);

            // For example, a Long trade with profile "P" disables the combo with "P" selected.
            // Once the trade reports Flat or no profile, the else branch enables the combo again
            // for a master FA account.
            if (trade != null && trade.Type != PositionType.Flat && trade.FAProfile != null)
            {
                cmbProfile.Enabled = false;

                // Suppression keeps this selection, made by the code, from being sent back through
                // SetFAProfile.
                _suppressFAProfileChange = true;
                try
                {
                    cmbProfile.SelectedItem = trade.FAProfile;
                }
                finally
                {
                    _suppressFAProfileChange = false;
                }
            }
            else
            {
                var isFAAccount = TradingManager.IsFAAccount(account);
                cmbProfile.Enabled = isFAAccount && account.IsMaster;
                
            }
        }

        /// <summary>
        /// Clears the combo and refills it only for a master FA account: the default entry first,
        /// then the sorted profiles. The selection is the open trade's profile, else the default
        /// entry when isSelectDefautl is true, else the previously selected text. For any other
        /// account the combo stays empty. The enable state is applied afterwards.
        /// </summary>
        private void InitFA(bool isSelectDefautl = true)
        {
            IAccount account = GetCurrentAccount();
            bool isFAAccount = account != null && TradingManager.IsFAAccount(account);
            // Here the trade is looked up by instrument alone, and only when an account exists.
            ITradingTrade trade = account == null ? null : TradingManager.GetOpenedTrade(_currentInstrument);

            _suppressFAProfileChange = true;
            try
            {
                // Captured before Clear. This is what lets InitFA(false) from SymbolChanged keep
                // the user's profile when there is no open trade.
                var selectedProfile = cmbProfile.SelectedItem?.ToString();
                cmbProfile.Items.Clear();
                cmbProfile.SelectedItem = null;

                if (isFAAccount && account.IsMaster)
                {
                    var profiles = EnumerableExtensions.OrderBy(TradingManager.GetFAProfiles(account), item => item).ToArray();

                    if (trade != null)
                        selectedProfile = trade.FAProfile;
                    else if (isSelectDefautl)
                        selectedProfile = Properties.Resources.Str_CtlTrading_DefaultFAProfile;

                    cmbProfile.Items.Add(Properties.Resources.Str_CtlTrading_DefaultFAProfile);
                    cmbProfile.Items.AddRange(EnumerableExtensions.OrderBy(profiles, s => s).Cast<object>().ToArray());

                    try
                    {
                        // FindStringExact returns -1 for text that is missing from the list, and
                        // Math.Max turns that into index 0, the default entry. For example, a
                        // previous selection "B" that is no longer listed selects the default.
                        cmbProfile.SelectedIndex = Math.Max(cmbProfile.FindStringExact(selectedProfile), 0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
            finally
            {
                _suppressFAProfileChange = false;
            }

            // Runs outside the suppression block. If the trade is null,
            // UpdateFAProfilesEnableStatus looks it up again by account and instrument.
            UpdateFAProfilesEnableStatus(trade);
        }
		#endregion

		#region Private methods

        private void TxtSymbolInstrumentSelected(object sender, SInstrumentEventArgs e)
        {
            SymbolChanged();
        }

        /// <summary>
        /// Leaving the input always re-runs SymbolChanged. When no instrument was resolved, the
        /// input's instrument is set to null first, so the control drops back to having no
        /// instrument.
        /// </summary>
        private void TxtSymbolLeave(object sender, EventArgs e)
		{
            if (txtSymbol.Instrument != null )
            {
                SymbolChanged();
                return;
            }
            else
            {
                txtSymbol.Instrument = null;
                SymbolChanged();
            }
        } 
        
       
		/// <summary>
		/// Moves the quote subscription from the old instrument to the new one, subscribing only
		/// when the new one is valid. It then loads its default quantity, refills the price boxes,
		/// and rebuilds the FA combo while keeping the prior selection. The order matters: the
		/// unsubscribe must run while _currentInstrument still holds the old instrument.
		/// </summary>
		private void SymbolChanged()
		{
		    if (_currentInstrument != null)
		    {
                TradingGui.Current.Core.RealtimeManager.UnsubscribeLevel1(_currentInstrument, Level1Subscribe);
		    }

		    _currentInstrument = txtSymbol.Instrument as Instrument;

		    if (_currentInstrument != null && _currentInstrument.IsValid)
		    {
                TradingGui.Current.Core.RealtimeManager.SubscribeLevel1(_currentInstrument, Level1Subscribe);
                
                nudQuantity.Value = _currentInstrument.GetDefaultQuantity();
            }

            SetLimitStopFields();
            InitFA(false);
        }
        /// <summary>
        /// Quote callback. It fills the price boxes only until a positive last price has been
        /// written once, and never in replace mode, so later ticks do not overwrite what the user
        /// typed. The fill reads GetLastQuote rather than the quote it is passed.
        /// </summary>
        void Level1Subscribe(Level1Quote level1Quote)
        {
            if (!_isPriceSetted && _order2Replace == null)
                SetLimitStopFields();
        }
        
        /// <summary>
        /// Button Click Event: Buy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBuyClick(object sender, EventArgs e)
        {
            Buy();
        }

        /// <summary>
        /// Button Click Event: Sell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSellClick(object sender, EventArgs e)
        {
            // In replace mode this button is labelled Cancel and leaves replace mode instead of
            // selling.
            if (_order2Replace == null)
                Sell();
            else
                ClearReplace();
        }

	    /// <summary>
	    /// Set true by SetCurrentPrice2TxtField after it writes a positive price, and false when no
	    /// price was available. Level1Subscribe keeps retrying while it is false.
	    /// </summary>
	    private bool _isPriceSetted;

        /// <summary>
        /// A non-null value means the control is in replace mode. Buy, BtnSellClick,
        /// SetLimitStopEnabled and Level1Subscribe all branch on it.
        /// </summary>
        private ITradingOrder _order2Replace;
        
        /// <summary>
        /// Returns the control to new-order mode. _order2Replace is cleared first so that
        /// SymbolChanged and the radio handlers refill the prices from quotes. Checking Market last
        /// runs SetLimitStopEnabled whenever the checked state actually changes.
        /// </summary>
        private void ClearReplace()
		{
			_order2Replace = null;
			nudQuantity.Minimum = 0;
            txtSymbol.Enabled = true;
			SymbolChanged();
            grExpires.Enabled = true;
            rbtnGtc.Checked = true;
			rbtnMarket.Enabled = true;
			rbtnLimit.Enabled = true;
			rbtnStopMarket.Enabled = true;
			rbtnStopLimit.Enabled = true;
			rbtnMarket.Checked = true;
			btnBuy.Text = "Buy";
			btnSell.Text = "Sell";
		}

	    /// <summary>
	    /// With no order to replace, this builds and submits a new buy. Otherwise it copies the
	    /// stored order and applies the edited price and quantity: a real order is replaced, any
	    /// other is registered. The time-in-force radios are not read on this path.
	    /// </summary>
	    private void Buy()
		{
			if (_order2Replace == null)
			{
				Order4Place order = PrepareOrder(OrderDirection.Buy);
                Submit(order);
			}
			else
			{
			    try
			    {
			        Order4Place newOrder = new Order4Place(_order2Replace);
			        SetOrderPrice(newOrder);
			        newOrder.Quantity = (int) nudQuantity.Value;

			        if (OrderHelper.IsOrderReal(newOrder))
			        {
			            TradingGui.Current.Core.TradingManager.ReplaceOrder(newOrder, true);
			        }
			        else
			        {
			            TradingGui.Current.Core.TradingManager.RegisterOrder(newOrder, true);
			        }

			        // Runs only after a successful call. If the call throws, the control stays in
			        // replace mode so the user can try again.
			        ClearReplace();
			    }
			    catch (Exception exp)
			    {
                    exp.LogErrorAndShowExceptionDialog(null, this);
			    }
			}
		}

        private void Sell()
        {
            var order = PrepareOrder(OrderDirection.Sell);
            Submit(order);
        }

        /// <summary>
        /// Shared by PrepareOrder, SubmitLimitOrder and OnReverseClick. The cast drops any fraction
        /// from the decimal quantity. A caller that needs a different quantity must set it after
        /// this call, as OnReverseClick does.
        /// </summary>
        private void InitCommonOrderFields(Order4Place order)
        {
			order.Instrument = _currentInstrument;
		    order.Account = GetCurrentAccount();
            order.Mode = OrderMode.Live;
			order.Quantity = (int)nudQuantity.Value;

            SetOrderTif(order);
        }

        /// <summary>
        /// Checks that the price text parses before SetOrderPrice calls double.Parse, which would
        /// throw on bad text. Market orders skip the check. For stop-limit orders the limit text
        /// must also parse as a plain double. This parse and the ToString that fills the boxes both
        /// use the current culture.
        /// </summary>
        bool ValidateStopLimitPrice(OrderType type)
        {
            double priceValue;
            switch (type)
            {
                case OrderType.Limit:
                    if (!double.TryParse(txtPrice.Text, out priceValue))
                    {
                        GUIHelper.ShowExceptionDialog(Properties.Resources.CtlTrading_Invalid_Limit_Price_Value);
                        return false;
                    }
                    break;

                case OrderType.StopMarket:
                    if (!double.TryParse(txtPrice.Text, out priceValue))
                    {
                        GUIHelper.ShowExceptionDialog(Properties.Resources.CtlTrading_Invalid_Stop_Price_Value);
                        return false;
                    }
                    break;

                case OrderType.StopLimit:
                    if (!double.TryParse(txtPrice.Text, out priceValue))
                    {
                        GUIHelper.ShowExceptionDialog(Properties.Resources.CtlTrading_Invalid_Limit_Price_Value);
                        return false;
                    }
                    if (!double.TryParse(txtStopPrice.Text, out priceValue))
                    {
                        GUIHelper.ShowExceptionDialog(Properties.Resources.CtlTrading_Invalid_Stop_Price_Value);
                        return false;
                    }
                    break;
            }
            return true;
        }

		/// <summary>
		/// Returns null when there is no instrument, or when a price fails validation after its
		/// dialog has been shown. Submit drops a null order without any further message.
		/// </summary>
		private Order4Place PrepareOrder(OrderDirection direction)
		{
            if (_currentInstrument == null)
                return null;

            var orderType = GetOrderTypeFromUi();
                
            if (!ValidateStopLimitPrice(orderType)) return null;

			var order = new Order4Place
			{
                OrderDirection = direction,
                Type = orderType,
                IsOutOfRTH = chbOutRth.Checked
			};

            InitCommonOrderFields(order);
		    SetOrderPrice(order);

		    return order;
		}

        private void Submit( Order4Place order)
		{
            // Availability is checked before the null check, so TradingHelper runs even for an
            // order that will be dropped.
            if (!IsTradingAvailable())
                return;

            if (order == null)
                return;

            try
			{
                TradingGui.Current.Core.TradingManager.SubmitOrder(order, true);
			}
			catch (Exception exp)
			{
                exp.LogErrorAndShowExceptionDialog(null, this);
			}
		}

	    private bool IsTradingAvailable()
	    {
	        return TradingHelper.IsTradingAvailable(TradingGui.Current.Core, _currentInstrument);
	    }

	    /// <summary>
	    /// Maps the price boxes onto the order by type. Stop-market reads txtPrice into StopPrice.
	    /// A market order gets the last price, or 0 when there is no instrument or quote.
	    /// </summary>
	    private void SetOrderPrice(Order4Place order)
		{
			var type = order.Type;

		    switch (type)
			{
				case OrderType.StopMarket:
					order.StopPrice = Double.Parse(txtPrice.Text);
					break;
                
				case OrderType.Limit:
					order.Price = double.Parse(txtPrice.Text);
					break;

                case OrderType.StopLimit:
			        order.StopPrice = double.Parse(txtStopPrice.Text);
			        StopLimitPriceBehavior limitPriceBehavior;
                    // The stop price is parsed first because ParseLimitPriceStr takes it as an
                    // input. The behavior it returns is stored on the order so ReplaceOrder can
                    // restore the same limit text later.
                    order.Price = (double)StopLimitPriceBehavior.ParseLimitPriceStr(txtPrice.Text, order.Instrument, order.StopPrice, out limitPriceBehavior);
			        StopLimitPriceBehavior.SetBehavior(order, limitPriceBehavior);
			        break;

				case OrderType.Market:
					order.Price = GetCurrentPrice();
		            
					break;
			}
		}

        /// <summary>
        /// Gtd takes precedence and also copies the picker's date, then Day; any other selection
        /// yields Gtc.
        /// </summary>
        private void SetOrderTif(Order4Place order)
	    {
            if (rbtnGtd.Checked)
            {
                order.Tif = TimeInForce.Gtd;
                order.Gtd = dtpDateTime.Value;
            }
            else if (rbtnDay.Checked)
                order.Tif = TimeInForce.Day;
            else
                order.Tif = TimeInForce.Gtc;
        }

        /// <summary>
        /// Radios are tested in the order Limit, Market, StopLimit. If none of them is checked, the
        /// result is StopMarket.
        /// </summary>
        private OrderType GetOrderTypeFromUi()
        {
            if (rbtnLimit.Checked)
                return OrderType.Limit;

            if (rbtnMarket.Checked)
                return OrderType.Market;

            if (rbtnStopLimit.Checked)
                return OrderType.StopLimit;

            return OrderType.StopMarket;
        }

        /// <summary>
		/// Checked Changed Event: Order Type
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbtnMarketCheckedChanged( object sender, EventArgs e )
		{
            SetLimitStopEnabled();

		}
        /// <summary>
        /// Shows the single price box for Limit and StopMarket, both boxes for StopLimit with the
        /// label changed to "Limit Price:", and none for Market. The boxes are refilled from the
        /// quote only outside replace mode.
        /// </summary>
        private void SetLimitStopEnabled()
        {
            switch (GetOrderTypeFromUi())
            {
                case OrderType.Limit:
                case OrderType.StopMarket:
                    lblPrice.Text = @"Price:";
                    lblPrice.Visible = true;
                    txtPrice.Visible = true;

                    lblStopPrice.Visible = false;
                    txtStopPrice.Visible = false;
                    break;

                case OrderType.StopLimit:
                    lblPrice.Text = @"Limit Price:";
                    lblPrice.Visible = true;
                    txtPrice.Visible = true;

                    lblStopPrice.Visible = true;
                    txtStopPrice.Visible = true;
                    break;

                case OrderType.Market:
                    lblPrice.Visible = false;
                    txtPrice.Visible = false;
                    
                    lblStopPrice.Visible = false;
                    txtStopPrice.Visible = false;
                    break;
            }
            if (_order2Replace == null)
                SetLimitStopFields();
        }

        /// <summary>
        /// Fills the visible boxes from the last price and clears them for Market. For StopLimit,
        /// the stop box gets the same last price only when the limit box could be filled. The
        /// Update calls repaint both boxes at once.
        /// </summary>
        private void SetLimitStopFields()
        {
            switch (GetOrderTypeFromUi())
            {
                case OrderType.StopMarket:
                    if (!SetCurrentPrice2TxtField(txtPrice))
                        txtPrice.Text = string.Empty;
                    break;
                case OrderType.Limit:
                    if (!SetCurrentPrice2TxtField(txtPrice))
                        txtPrice.Text = string.Empty;
                    break;

                case OrderType.StopLimit:
                    if (SetCurrentPrice2TxtField(txtPrice))
                        SetCurrentPrice2TxtField(txtStopPrice);
                    else
                        txtPrice.Text = string.Empty;
                    break;
                case OrderType.Market:
                    txtPrice.Text = string.Empty;
                    txtStopPrice.Text = string.Empty;
                    break;
            }
            txtPrice.Update();
            txtStopPrice.Update();
        }

        /// <summary>
        /// These three helpers return 0 for "no instrument or no quote", otherwise the requested
        /// price rounded to the instrument's tick size. Callers treat a value above 0 as available.
        /// </summary>
        private double GetCurrentPrice()
        {
            if (_currentInstrument != null)
            {
                var quote = TradingGui.Current.Core.RealtimeManager.GetLastQuote(_currentInstrument);

                if (quote != null)
                    return quote.Instrument.Round2TickSize(quote.LastPrice);
            }
            return 0;
        }

        private double GetCurrentAsk()
        {
            if (_currentInstrument != null)
            {
                var quote = TradingGui.Current.Core.RealtimeManager.GetLastQuote(_currentInstrument);

                if (quote != null)
                    return quote.Instrument.Round2TickSize(quote.AskPrice);
            }
            return 0;
        }

        private double GetCurrentBid()
        {
            if (_currentInstrument != null)
            {
                var quote = TradingGui.Current.Core.RealtimeManager.GetLastQuote(_currentInstrument);

                if (quote != null)
                    return quote.Instrument.Round2TickSize(quote.BidPrice);
            }
            return 0;
        }

        /// <summary>
        /// Writes the last price into the given box and returns true when it is positive. Otherwise
        /// it empties the box. Either way it updates _isPriceSetted.
        /// </summary>
        private bool SetCurrentPrice2TxtField(Nevron.UI.WinForm.Controls.NTextBox txt)
        {
            var price = GetCurrentPrice();
            if (price > 0)
            {
                _isPriceSetted = true;
                txt.Text = price.ToString();
                return true;
            }
            _isPriceSetted = false;
            txt.Text = string.Empty;
            return false;
        }

        /// <summary>
		/// Check/Uncheck Event: goodUntilCmd
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbtnGtdCheckedChanged( object sender, EventArgs e )
		{
		    // The date picker is visible only while Gtd is checked.
		    dtpDateTime.Visible = rbtnGtd.Checked;
		}
		#endregion

        private void nGrouper1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Quick-order path. The price comes straight from the quote helpers and skips the text
        /// boxes and ValidateStopLimitPrice. A 0 from those helpers is passed through unchanged.
        /// </summary>
        private void SubmitLimitOrder(OrderDirection direction, double price)
        {
            if (_currentInstrument != null)
            {
                var order = new Order4Place
                {
                    OrderDirection = direction,
                    Type = OrderType.Limit,
                    Price = price,
                    IsOutOfRTH = chbOutRth.Checked
                };
                InitCommonOrderFields(order);

                Submit(order);
            }
        }

        private void OnBuyAskClick(object sender, EventArgs e)
        {
            SubmitLimitOrder(OrderDirection.Buy, GetCurrentAsk());
        }

        private void OnBuyBidClick(object sender, EventArgs e)
        {
            SubmitLimitOrder(OrderDirection.Buy, GetCurrentBid());
        }

        /// <summary>
        /// Closes the opened trade for the current account and instrument. With no instrument or no
        /// opened trade, it does nothing.
        /// </summary>
        private void OnFlattenClick(object sender, EventArgs e)
        {
            if (_currentInstrument == null)
                return;

            try
            {
                var account = GetCurrentAccount();
                var opened = TradingGui.Current.Core.TradingManager.GetOpenedTrade(account, _currentInstrument);
                if (opened != null)
                    TradingGui.Current.Core.TradingManager.CloseTrade(opened, true);
            }
            catch (Exception exp)
            {
                exp.LogErrorAndShowExceptionDialog(null, this);
            }
        }
        private void OnSellAskClick(object sender, EventArgs e)
        {
            SubmitLimitOrder(OrderDirection.Sell, GetCurrentAsk());            
        }

        private void OnSellBidClick(object sender, EventArgs e)
        {
            SubmitLimitOrder(OrderDirection.Sell, GetCurrentBid());
            
        }

        /// <summary>
        /// Sends a market order on the opposite side for twice the open quantity. For example, long
        /// 100 becomes a sell of 200, which leaves short 100. Flat trades are skipped. The trade is
        /// looked up by instrument alone.
        /// </summary>
        private void OnReverseClick(object sender, EventArgs e)
        {
            try
            {
                if (_currentInstrument == null)
                    return;

                var opened = TradingGui.Current.Core.TradingManager.GetOpenedTrade(_currentInstrument);
                if (opened != null && opened.Type != PositionType.Flat)
                {
                    var order = new Order4Place
                    {
                        OrderDirection = opened.Type == PositionType.Long ? OrderDirection.Sell : OrderDirection.Buy,
                        Type = OrderType.Market,
                        IsOutOfRTH = chbOutRth.Checked
                    };
                    InitCommonOrderFields(order);
                    // Overrides the nudQuantity value that InitCommonOrderFields just set, so it
                    // must come after that call.
                    order.Quantity = opened.Quantity*2;

                    Submit(order);
                }
            }
            catch (Exception e1)
            {
                GUIHelper.ShowExceptionDialog(this, e1);
            }
        }

        /// <summary>
        /// Only user selections reach here with the flag false. The default entry (matched
        /// case-insensitively) or no selection is sent as an empty profile string.
        /// </summary>
        private void OnProfileSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_suppressFAProfileChange)
            {
                var account = GetCurrentAccount();
                if (account != null)
                {
                    var profile = cmbProfile.SelectedIndex < 0 || cmbProfile.Text.Equals(Properties.Resources.Str_CtlTrading_DefaultFAProfile, StringComparison.OrdinalIgnoreCase) 
                        ? string.Empty 
                        : cmbProfile.Text;

                    TradingManager.SetFAProfile(account, profile);
                }
            }
        }

	    /// <summary>
	    /// Market is disabled while out-of-RTH is checked. Switching to Limit fires
	    /// RbtnMarketCheckedChanged, which shows the price box and refills it. Unchecking enables
	    /// Market again but does not reselect it.
	    /// </summary>
	    private void OnOutRthCheckedChanged(object sender, EventArgs e)
	    {
            rbtnMarket.Enabled = !chbOutRth.Checked;
            if (chbOutRth.Checked && rbtnMarket.Checked)
            {
                rbtnLimit.Checked = true;
            }
	    }

        /// <summary>
        /// Drops the level-1 subscription and the handlers attached in the constructor before
        /// disposing. RealtimeManager is checked because disposing may run after the core has
        /// released it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_currentInstrument != null)
            {
                if (TradingGui.Current.Core.RealtimeManager != null)
                    TradingGui.Current.Core.RealtimeManager.UnsubscribeLevel1(_currentInstrument, Level1Subscribe);
                _currentInstrument = null;
            }
            // The manager handlers are detached only on a managed dispose. The quote unsubscribe
            // above runs in both cases.
            if (disposing && TradingManager != null)
            {
                TradingManager.FAAvailable -= OnTradingManagerFAAvailable;
                TradingManager.FAProfileChanged -= OnTradingManagerFAProfileChanged;
                TradingManager.NewTrade -= OnTradingManagerNewTrade;
                TradingManager.TradingDatafeedChanged -= OnTradingManagerTradingDatafeedChanged;
                TradingManager.TradeClosed -= OnTradingManagerTradeClosed;
                TradingManager.TradeChanged -= OnTradingManagerTradeChanged;
                TradingManager.DefaultAccountChanged -= OnTradingManagerDefaultAccountChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
}
