/*
 * Edits an existing trading order and submits the result. The constructor keeps the core and the
 * order, and OnLoad fills the child parameter controls from the order through UpdateGui. The
 * properties below read and write those child controls directly, so the form holds no copy of the
 * edited values. On OK, ReplaceOrder builds an Order4Place from the original order plus the edited
 * values, then cancels and resubmits, replaces, or registers it. Checking the outside-RTH box
 * rules out market orders and GTC expiry while it stays checked.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
	internal sealed partial class CtlTradingReplaceOrder : AlroniaBaseUserControl
	{
		private readonly ITradingOrder _order;
		private readonly ICore _core;

		private int Quantity { get { return ctlOrderParams.Quantity; } set { ctlOrderParams.Quantity = value; } }
		/// <summary>
		/// Write-only; it only forwards the minimum to the general parameters control.
		/// </summary>
		private int MinQuantity { set { ctlOrderParams.MinQuantity = value; } }
		private double StopPrice { get { return ctlOrderType.StopPrice; } set { ctlOrderType.StopPrice = value; } }
		private string LimitPrice { get { return ctlOrderType.LimitPrice; } set { ctlOrderType.LimitPrice = value; } }
		private OrderType OrderType { get { return ctlOrderType.OrderType; } set { ctlOrderType.OrderType = value; } }
		private DateTime GtdTime { get { return ctlOrderExpiry.GtdTime; } set { ctlOrderExpiry.GtdTime = value; } }
		private TimeInForce OrderTimeInForce { get { return ctlOrderExpiry.TimeInForce; } set { ctlOrderExpiry.TimeInForce = value; } }
		private bool IsOutsideRTH { get { return cbOutsideRTH.Checked; } set { cbOutsideRTH.Checked = value; } }
		private string OrderName { get { return cbName.Text; } set { cbName.SetTextAndTrySelectExistingItem(value); } }

		public CtlTradingReplaceOrder(ICore core, ITradingOrder order)
		{
			this._core = core;
			this._order = order;

			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateGui();
		}

		protected override void OnControlHostChanged(IControlHost prevControlHost, IControlHost newControlHost)
		{
			// The host can be absent, for example while the control is not placed in a window yet.
			if (WindowControlHost == null)
				return;

			WindowControlHost.AcceptButton = btnOk;
			WindowControlHost.CancelButton = btnCancel;
		}

		private void UpdateGui()
		{
			try
			{
				// Minimum quantity drops to 0 only for orders that OrderHelper does not report as
				// virtual.
				if (!OrderHelper.IsOrderVirtual(_order))
					MinQuantity = 0;

				// A non-real order makes the expiry and type controls read-only before their
				// values are filled in.
				var isOrderReadOnly = !_order.IsOrderReal();
				ctlOrderExpiry.UpdateFromOrder(isOrderReadOnly);
				ctlOrderType.UpdateFromOrder(isOrderReadOnly);
				// Lets the type control ask for prices through OrderPriceProvider.
				ctlOrderType.PriceProvider = OrderPriceProvider;
				OrderType = _order.Type;

				OrderTimeInForce = _order.Tif;
				Quantity = _order.Quantity;
				GtdTime = _order.Gtd;
				IsOutsideRTH = _order.IsOutOfRTH;
				SetOrderPrices();

				var instrument = _order.Instrument;
				// For an option, the master instrument and the option are passed separately; any
				// other instrument is passed as both.
				var masterInstrument = instrument.HasOptionInfo ? instrument.MasterInstrument : instrument;
				ctlOrderParams.SetInstrument(masterInstrument, instrument);

				UpdateDialogToOrderInstrument(instrument.HasOptionInfo);
				SetStrategies();
			}
			catch (Exception e)
			{
				// On failure the dialog stays open with whatever fields were filled before the
				// exception.
				ValbeZa.Helper.GUIHelper.ShowExceptionDialog(this, e.Message);
			}
		}

		private void UpdateDialogToOrderInstrument(bool isOptionInstrument)
		{
			if (isOptionInstrument)
			{
				MinimumSize = Size;
				return;
			}

			ctlOrderParams.Height = ctlOrderType.Height;
			ctlOrderExpiry.Top = gbOther.Top;
			ctlOrderParams.UpdateForRegularInstrument();

			// Example: height 400 with minimum 300 gives 100, so the control shrinks to 300 and
			// both buttons move up 100 pixels.
			var additionalHeight = Size.Height - MinimumSize.Height;
			Size = MinimumSize;
			btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - additionalHeight);
			btnOk.Location = new Point(btnOk.Location.X, btnOk.Location.Y - additionalHeight);
		}

		private void SetStrategies()
		{
			if (_order.Strategies != null)
				cbName.Items.AddRange(_order.Strategies.Cast<object>().ToArray());

			// The name is set after the strategy items are added, so it can match one of them.
			OrderName = _order.Name;
		}

		private void SetOrderPrices()
		{
			// Prices are rounded to the instrument's tick size; Market and any other type leave
			// the price fields unchanged.
			switch (_order.Type)
			{
				case OrderType.StopMarket:
					StopPrice = _order.Instrument.Round2TickSize(_order.StopPrice);
					break;
				case OrderType.Limit:
					LimitPrice = _order.Instrument.Round2TickSize(_order.Price).ToString(CultureInfo.CurrentCulture);
					break;
				case OrderType.StopLimit:
					StopPrice = _order.Instrument.Round2TickSize(_order.StopPrice);
					LimitPrice = _order.Instrument.Round2TickSize(_order.Price).ToString(CultureInfo.CurrentCulture);
					break;
			}
		}

		/// <summary>
		/// Branches on the type currently chosen in the dialog, but always takes the prices from
		/// the original order. For StopLimit, the limit text comes from the behavior stored in the
		/// order's custom data. Any other type yields 0 and an empty string.
		/// </summary>
		private void OrderPriceProvider(out double stopPrice, out string limitPrice)
		{
			if (OrderType == OrderType.StopMarket)
			{
				stopPrice = _order.Instrument.Round2TickSize(_order.StopPrice);
				limitPrice = string.Empty;
				return;
			}

			if (OrderType == OrderType.Limit)
			{
				stopPrice = 0;
				limitPrice = _order.Instrument.Round2TickSize(_order.Price).ToString(CultureInfo.CurrentCulture);
				return;
			}

			if (OrderType == OrderType.StopLimit)
			{
				limitPrice = StopLimitPriceBehavior.GetBehavior(_order.CustomData).GetLimitPriceString();
				stopPrice = _order.Instrument.Round2TickSize(_order.StopPrice);
				return;
			}

			stopPrice = 0;
			limitPrice = string.Empty;
		}

		/// <summary>
		/// Uses the original order's type: stop orders give their stop price, all others their
		/// limit price.
		/// </summary>
		private double GetCurrentPrice()
		{
			return (_order.Type == OrderType.StopMarket || _order.Type == OrderType.StopLimit)
				? _order.StopPrice
				: _order.Price;
		}

		public override void OnClosed()
		{
			base.OnClosed();
			Dispose();
		}

		private void CbOutsideRTHCheckedChanged(object sender, EventArgs e)
		{
			if (IsOutsideRTH)
			{
				if (ctlOrderType.rbtnMarket.Checked)
					ctlOrderType.rbtnLimit.Checked = true;
				// Market and GTC are re-enabled when the box is cleared, but earlier selections
				// are not restored.
				ctlOrderType.rbtnMarket.Enabled = false;

				if (ctlOrderExpiry.rbtnGtc.Checked)
					ctlOrderExpiry.rbtnDay.Checked = true;
				ctlOrderExpiry.rbtnGtc.Enabled = false;
			}
			else
			{
				ctlOrderType.rbtnMarket.Enabled = true;
				ctlOrderExpiry.rbtnGtc.Enabled = true;
			}
		}

		private void BtnOkClick(object sender, EventArgs e)
		{
			try
			{
				ReplaceOrder();
				// Closes with a positive result only if ReplaceOrder did not throw; otherwise the
				// dialog stays open and shows the error.
				WindowControlHost.DialogResult = true;
			}
			catch (Exception ex)
			{
				ValbeZa.Helper.GUIHelper.ShowExceptionDialog(this, ex);
			}
		}

		private void ReplaceOrder()
		{
			var newOrder = new Order4Place(_order)
							{
								IsOutOfRTH = IsOutsideRTH,
								Quantity = Quantity,
								Name = OrderName,
								Type = OrderType
							};

			SetOrderPrice(newOrder);
			SetOrderExpiry(newOrder);

			var newInstrument = ctlOrderParams.CurrentInstrument;
			var oldInstrument = _order.Instrument;

			// Only option orders can change instrument; that case cancels the original and submits
			// a new order instead of replacing it.
			if (oldInstrument.HasOptionInfo && newInstrument != null && !oldInstrument.Equals(newInstrument))
			{
				_core.TradingManager.CancelOrder(_order, true);
				newOrder.Instrument = newInstrument;
				_core.TradingManager.SubmitOrder(newOrder, true);
			}
			else if (newOrder.IsOrderReal())
				_core.TradingManager.ReplaceOrder(newOrder, true);
			else // order is virtual
				_core.TradingManager.RegisterOrder(newOrder, true);

		}

		private void SetOrderPrice(Order4Place order)
		{
			if (OrderType == OrderType.Limit ||	OrderType == OrderType.StopLimit)
			{
				StopLimitPriceBehavior behavior;
				// The limit price is parsed before the stop price is copied onto the order, so a
				// stop-limit order takes the edited stop price directly from the dialog.
				order.Price = StopLimitPriceBehavior.ParseLimitPriceStr(LimitPrice, order.Instrument, OrderType == OrderType.StopLimit ? StopPrice : order.StopPrice, out behavior);
				// Stores the parsed limit-price behavior on the new order.
				StopLimitPriceBehavior.SetBehavior(order, behavior);
			}

			// order.Type already equals the dialog's OrderType, set in ReplaceOrder.
			switch (order.Type)
			{
				case OrderType.StopMarket:
				case OrderType.StopLimit:
					order.StopPrice = StopPrice;
					break;
				case OrderType.Market:
					// A market order carries the original order's price, taken from
					// GetCurrentPrice.
					order.Price = GetCurrentPrice();
					break;
			}

		}

		private void SetOrderExpiry(Order4Place order)
		{
			order.Tif = OrderTimeInForce;
			// The GTD time is copied only when GTD is chosen; otherwise Gtd is not touched.
			if (order.Tif == TimeInForce.Gtd)
				order.Gtd = GtdTime;
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			// Closes with a negative result and sends nothing to the trading manager.
			WindowControlHost.DialogResult = false;
		}
	}
}
