using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Plugins.Orders;

namespace DRASALIA
{
	/// <summary>
	/// A bar with trading controls like Buy and Sell Stop or Limit.
	/// </summary>
	public partial class ChartTraderBar : Taggable, IChartPanelObject, IChartPriceObject, IDisposable
	{
		#region Step 1 - Define Variables

		public HashSet<OrderWarning> Warnings = new HashSet<OrderWarning>();

		private double _price;

		private string _limitPriceString;

		private int _orgY, _filledOrderSize;

		private bool _useBoxes;

		private int _orderSizeIncrement;

		private Cursor _oldCursor;

		private IRealSizeFormatter _realSizeFormatter;

		/// <summary>
		/// Size of the order
		/// </summary>
		public int Quantity;

		/// <summary>
		/// Type of the order, e.g. stop or limit order
		/// </summary>
		public int OrderType;

		/// <summary>
		/// Long or Short
		/// </summary>
		public int OrderMode;

		/// <summary>
		/// Hit trigger of the order
		/// </summary>
		public int HitTrigger;

		private double _orderPriceIncrement;

		private bool _isOneCancelsOther;

		private bool _isConfirmable;

		private bool _isMouseDown,
			_confirmed,
			_blockManualChangeStrategy,
			_isMoveConfirmedOrderEnabled,
			_isHitTriggerEnabled;

		/// <summary>
		/// Called to check whether the order may be switched to the given mode
		/// </summary>
		public Func<ChartTraderBar, int, bool> IsOrderModeAllowedCallback;

		#region Dedicated definition

		/// <summary>
		/// if Short = true otherwise = False
		/// </summary>
		public bool OrderShort;

		/// <summary>
		/// When upset order is proposal this is true
		/// </summary>
		public bool IsProposal;

		/// <summary>
		/// When upset order is Pending this is true
		/// </summary>
		public bool IsPending;

		/// <summary>
		/// When upset order is Accepted this is true
		/// </summary>
		public bool IsAccepted;

		/// <summary>
		/// Flag whether the user is allowed to drag the price marker of the order
		/// </summary>
		public bool AllowPriceChange;

		/// <summary>
		/// List of available strategies
		/// </summary>
		public string[] Strategies;

		/// <summary>
		/// Current index in strategies
		/// </summary>
		public int CurrentStrategy;

		public List<ChartOrderConnection> OrderConnections = new List<ChartOrderConnection>();

		#endregion

		#endregion

		#region Step 2 - Define constructors and init method, implement it

		public ChartTraderBar()
		{
		}

		#endregion

		#region Step 3 - Overriden

		protected readonly Blinker _blinker;

		/// <summary>
		/// Delegate for the action to be performed when the mouse is clicked.
		/// </summary>
		public ActionDelegate Action;

		protected Tags.TagGeneralBarAppearance _ap = null;

		protected Enums.MouseMode _mouseMode;
		protected Enums.MouseAt _mouseAt;

		//Rectangles of the parts of the bar
		protected Rectangle _limitRectangle;
		protected Rectangle _modeRectangle;
		protected Rectangle _hitTriggerRectangle;
		protected Rectangle _typeRectangle;
		protected Rectangle _strategyRectangle;
		protected Rectangle _qtyRectangle, _fractionalQtyRectangle, _filledQtyRectangle;
		protected Rectangle _confirmRectangle;
		protected Rectangle _cancelRectangle;
		protected Rectangle _propertiesRectangle;

		protected DrawingLine _leftLine;
		protected DrawingLine _rightLine;

		private static readonly StringFormat sf = new StringFormat
		{
			Alignment = StringAlignment.Center,
			LineAlignment = StringAlignment.Center
		};

		public IRealSizeFormatter RealSizeFormatter
		{
			get { return _realSizeFormatter; }
			set { _realSizeFormatter = value; }
		}

		public double Price
		{
			get { return _price; }
			set
			{
				// An equal value leaves the confirmation and text untouched, so reassigning the
				// same price is a no-op.
				if (_price != value)
				{
					_price = value;
					// Changing the price rewrites the display text using the price increment,
					// drops the confirmation and flags the pending order for reset.
					// RealSizeFormatter must be set before the first price change or this line
					// throws.
					_limitPriceString = RealSizeFormatter.Format(_price, _orderPriceIncrement);
					_confirmed = false;
					IsPendingOrderReset = true;
				}
			}
		}

		/// <summary>
		/// return the cancel button width
		/// </summary>
		public int CancelButtonWidth => _cancelRectangle.Width;

		public string LimitPriceString
		{
			get { return _limitPriceString; }
			set
			{
				// Setting the text parses it back into the price, so text and price stay in step.
				if (_limitPriceString != value)
				{
					_limitPriceString = value;
					ParseLimitPriceString();
					_confirmed = false;
				}
			}
		}

		public int FilledQuantity
		{
			get { return _filledOrderSize; }
			set
			{
				if (_filledOrderSize != value)
				{
					_filledOrderSize = value;
					_confirmed = false;
				}
			}
		}

		public bool IsHitTriggerEnabled
		{
			get { return _isHitTriggerEnabled; }
			set
			{
				if (value != _isHitTriggerEnabled)
				{
					_isHitTriggerEnabled = value;
					_confirmed = false;
				}
			}
		}

		public int OrderSizeIncrement
		{
			get { return _orderSizeIncrement; }
			set
			{
				if (value != _orderSizeIncrement)
				{
					_orderSizeIncrement = value;
					_confirmed = false;
				}
			}
		}


		public double OrderPriceIncrement
		{
			get { return _orderPriceIncrement; }
			set
			{
				if (value != _orderPriceIncrement)
				{
					_orderPriceIncrement = value;
					_confirmed = false;
				}
			}
		}

		public bool Confirmed
		{
			get { return _confirmed; }
			set { _confirmed = value; }
		}

		public bool IsConfirmable
		{
			get { return _isConfirmable; }
			set
			{
				if (_isConfirmable != value)
				{
					_isConfirmable = value;
					_confirmed = false;
				}
			}
		}

		public bool BlockManualChangeStrategy
		{
			get { return _blockManualChangeStrategy; }
			set { _blockManualChangeStrategy = value; }
		}

		public bool IsMoveConfirmedOrderEnabled
		{
			get { return _isMoveConfirmedOrderEnabled; }
			set
			{
				if (value != _isMoveConfirmedOrderEnabled)
				{
					_isMoveConfirmedOrderEnabled = value;
					_confirmed = false;
				}
			}
		}

		public bool UseBoxes
		{
			get { return _useBoxes; }
			set
			{
				if (value != _useBoxes)
				{
					_useBoxes = value;
					_confirmed = false;
				}
			}
		}

		/// <summary>
		/// A confirmed bar can still be dragged only when moving confirmed orders is enabled.
		/// </summary>
		protected bool CanMove
		{
			get { return !_confirmed || _isMoveConfirmedOrderEnabled; }
		}

		#region Methods

		/// <summary>
		/// Confirm the trade bar ( mouse double click )
		/// </summary>
		/// <param name="pnl">ChartPanel to confirm</param>
		private void ConfirmByDoubleClick(ChartPanel pnl)
		{
			Confirm(pnl);
		}

		/// <summary>
		/// Confirm the Trade Bar
		/// </summary>
		/// <param name="pnl">Panel to confirm</param>
		protected void Confirm(ChartPanel pnl)
		{
			_confirmed = true;
			GUIDedicatedHelper.ConvertToTemplate(this);
			this.UpdateState();
			pnl.MarketChart.Mark2Invalidate(true);
			pnl.Invalidate();
		}


		/// <summary>
		/// Sets the Mode of the order
		/// </summary>
		/// <param name="pnl"></param>
		/// <param name="mode"></param>
		private void ChangeOrderMode(ChartPanel pnl, int mode)
		{
			// With no callback every mode is allowed; a refusal leaves mode and state unchanged.
			if (this.IsOrderModeAllowedCallback != null)
			{
				var allowed = this.IsOrderModeAllowedCallback(this, mode);
				if (allowed == false) return;
			}

			OrderShort = mode == (int) Instrument.OrderMode.Short;
			GUIDedicatedHelper.SetOrderMode(this, mode);
			this.UpdateState();
			this.FireOrderRecalcNeeded(ActionType.Change, 1, this.Number);
		}

		/// <summary>
		/// Called to change the Strategy
		/// </summary>
		/// <param name="pnl"></param>
		/// <param name="value"></param>
		private void ChangeStrategy(ChartPanel pnl, string value)
		{
			// The strategy list shrinks to the chosen strategy alone, so the strategy menu then
			// offers only that entry.
			this.Strategies = new[] { value };
			GUIDedicatedHelper.SetStrategy(this, value);
			this.UpdateState();
			this.FireOrderRecalcNeeded(ActionType.Change, 1, this.Number);
		}

		/// <summary>
		/// Called to change the Hit Trigger
		/// </summary>
		/// <param name="pnl"></param>
		/// <param name="value"></param>
		private void ChangeHitTrigger(ChartPanel pnl, int value)
		{
			HitTrigger = value;
			GUIDedicatedHelper.SetHitTrigger(this, value);
			IsPendingOrderReset = true;
			this.UpdateState();
			this.FireOrderRecalcNeeded(ActionType.Change, 1, this.Number);
		}

		/// <summary>
		/// Called to change the order type
		/// </summary>
		/// <param name="spnl"></param>
		/// <param name="value"></param>
		private void ChangeOrderType(ChartPanel spnl, int value)
		{
			this.OrderType = value;
			GUIDedicatedHelper.SetOrderType(this, this.OrderType);
			// A market order takes the chart's current price and is confirmed at once; other types
			// go back to template form and wait for confirmation.
			if (this.OrderType == (int) ValbeZa.Plugins.OrderType.Market)
			{
				this.Price = spnl.MarketChart.CurrentPrice;
				Confirm(spnl);
			}
			else
				GUIDedicatedHelper.ConvertToTemplate(this);

			spnl.MarketChart.Mark2Invalidate(true);
			spnl.Invalidate();
			this.UpdateState();
			this.FireOrderRecalcNeeded(ActionType.Change, 1, this.Number);
		}

		/// <summary>
		/// Apply the value entered in the Limit field
		/// </summary>
		/// <param name="pnl">Panel</param>
		/// <param name="value">Value entered</param>
		private void ChangeLimitPrice(ChartPanel pnl, double value)
		{
			// Editing the limit field must not change whether the marker follows the price, so the
			// link flag is saved and restored around ChangePrice.
			bool was = IsPriceMarkerLinkedToPrice;
			ChangePrice(pnl, value, false);
			IsPriceMarkerLinkedToPrice = was;
		}

		/// <summary>
		/// Update Limit-Price
		/// </summary>
		/// <param name="pnl">Panel</param>
		/// <param name="value">Value entered</param>
		/// <param name="bChanging">If mouse is still pressed</param>
		protected virtual void ChangePrice(ChartPanel pnl, double value, bool bChanging)
		{

			// The raw value is validated against the selected instrument before it becomes the
			// price.
			value = ValbeZa.Helper.PriceHelper.ValidatePrice(value, pnl.MarketChart.ChartProperties.BaseDataSerie.Instrument);

			Price = value;

			this.UpdateState();

			this.FireOrderRecalcNeeded(ActionType.Change, 1, Number);

			// Live charts move the order line directly; other modes mark the projection invalid so
			// it is rebuilt.
			if (pnl.MarketChart.Mode == Enums.ChartMode.Live)
				pnl.MarketChart.UpdateLine(Action, value);
			else
				pnl.MarketChart.Mark2Invalidate(true);

			pnl.Invalidate();
		}

		/// <summary>
		/// Resets the rectangles of all parts of the bar
		/// </summary>
		protected void ResetDefaultRectangles()
		{
			_limitRectangle = Rectangle.Empty;
			_modeRectangle = Rectangle.Empty;
			_hitTriggerRectangle = Rectangle.Empty;
			_typeRectangle = Rectangle.Empty;
			_strategyRectangle = Rectangle.Empty;
			_qtyRectangle = Rectangle.Empty;
			_fractionalQtyRectangle = Rectangle.Empty;
			_filledQtyRectangle = Rectangle.Empty;
			_confirmRectangle = Rectangle.Empty;
			_cancelRectangle = Rectangle.Empty;
			_propertiesRectangle = Rectangle.Empty;
		}

		/// <summary>
		/// Change Hit-Trigger by one unit
		/// </summary>
		/// <param name="spnl"></param>
		/// <param name="v"></param>
		private void StepHitTrigger(ChartPanel spnl, int v)
		{
			ChangeHitTrigger(spnl, HitTrigger + v);
		}


		/// <summary>
		/// Increase/Decrease Order Size by mouse scroll
		/// </summary>
		/// <param name="spnl"></param>
		/// <param name="v"></param>
		private void StepQuantity(ChartPanel spnl, int v)
		{
			// No bounds are checked here; any limit on the new quantity rests with SetQuantity.
			SetQuantity(spnl, Quantity + v, true);
		}

		/// <summary>
		/// Toggles whether the bar is placed below the price
		/// </summary>
		/// <param name="pnl">Panel of the bar</param>
		private void ToggleBelow(ChartPanel pnl)
		{
			this.IsBelow = !this.IsBelow;
			ActionChange(pnl);

			GUIDedicatedHelper.ConvertToTemplate(this);
			this.UpdateState();
			pnl.MarketChart.Mark2Invalidate(true);
			pnl.Invalidate();
		}


		#endregion

		#region Events and Launchers

		/// <summary>
		/// Send this event to launch trigger an update
		/// </summary>
		/// <param name="pnl"></param>
		/// <param name="actionType"></param>
		protected void FirePanelChanges(ChartPanel pnl, Enums.ActionType actionType)
		{
			Provider.FirePanelChanges(pnl, actionType);
		}

		public virtual Type ObjectType
		{
			get { return typeof(ChartTraderBar); }
		}

		#endregion

		#region Order type helpers

		protected bool IsStopLimit => (OrderType == (int) ValbeZa.Plugins.OrderType.StopLimit);
		protected bool IsMarket => (OrderType == (int) ValbeZa.Plugins.OrderType.Market);

		#endregion

		#region Methods

		#region Painting methods

		#region Main Paint-Routines

		/// <summary>
		/// Paints the Trade Bar.
		/// </summary>
		/// <param name="pnl">Panel to paint</param>
		/// <param name="e">Arguments</param>
		public virtual void Paint(ChartPanel pnl, PaintEventArgs e)
		{
		}

		#endregion

		#region HELPER PAINT-FUNCTION SECTION

		/// <summary>
		/// Fill brush depending on the state of the order
		/// </summary>
		private Brush GetStatusFillBrush()
		{
			// Each call creates a new SolidBrush, which the caller must dispose.
			Brush fillBrush = null;
			if (this is ChartOrder)
			{
				var status = (int) this.GetOrderStatus();
				switch (status)
				{
					case (int) ChartOrder.StatusType.Pending:
						fillBrush = new SolidBrush(Color.Goldenrod);
						break;
					case (int)OrderState.PendingCancel:
						fillBrush = new SolidBrush(Color.Goldenrod);
						break;

					case (int) ChartOrder.StatusType.Proposal:
						fillBrush = new SolidBrush(Color.Cyan);
						break;
					case (int)OrderState.PendingReplace:
						fillBrush = new SolidBrush(Color.Cyan);
						break;

					case (int) ChartOrder.StatusType.Inactive:
						fillBrush = new SolidBrush(Color.LightBlue);
						break;
					case (int)OrderState.PartFilled:
						fillBrush = new SolidBrush(Color.LightBlue);
						break;

					case (int) ChartOrder.StatusType.Accepted:
						fillBrush = new SolidBrush(Color.LightGray);
						break;

					case (int) ChartOrder.StatusType.Filled:
						fillBrush = new SolidBrush(Color.LightGreen);
						break;

					case (int) ChartOrder.StatusType.Cancelled:
						fillBrush = new SolidBrush(Color.LightPink);
						break;

					case (int) ChartOrder.StatusType.Rejected:
						fillBrush = new SolidBrush(Color.LightPink);
						break;
					default:
						fillBrush = new SolidBrush(Color.White);
						break;
				}
			}
			else
			{
				// Bars that are not chart orders are coloured by type: stop market sky blue, all
				// others white smoke.
				if (OrderType != (int) ValbeZa.Plugins.OrderType.StopMarket)
				{
					fillBrush = new SolidBrush(Color.WhiteSmoke);
				}
				else
				{
					fillBrush = new SolidBrush(Color.LightSkyBlue);
				}
			}

			return fillBrush;
		}

		/// <summary>
		/// Paints the quantity rectangles
		/// </summary>
		/// <param name="g">Graphics to use</param>
		/// <param name="fillBrush">Brush</param>
		protected void DrawAndFillQuantityRect(Graphics g, object fillBrush)
		{
			g.FillRectangle((Brush) fillBrush, _qtyRectangle);
			g.DrawLine(new Pen(Color.DarkGray), new Point(_qtyRectangle.X + _qtyRectangle.Width - 1, _qtyRectangle.Y), new Point(_qtyRectangle.X + _qtyRectangle.Width - 1, _qtyRectangle.Y + _qtyRectangle.Height));

			//Fractional QuantityRectangle
			if (Style == Style.Box && ShowFilled != BarShowFills.OnlyQuantity)
			{
				g.FillRectangle((Brush) fillBrush, _fractionalQtyRectangle);
				if (IsPlaced)
					g.FillRectangle((Brush) fillBrush, _filledQtyRectangle);
			}
		}

		/// <summary>
		/// Draw rectangles around the bar parts
		/// </summary>
		/// <param name="pnl"></param>
		/// <param name="g"></param>
		/// <param name="linePen"></param>
		protected void DrawBoundsAndFillPropertiesAndConfirmRect(ChartPanel pnl, Graphics g, Pen linePen)
		{
			//Properties button
			if (_confirmed || IsProposal)
			{
				g.FillRectangle(Brushes.WhiteSmoke, _propertiesRectangle);
				using (var font = new Font(Helper.EditorFontFamily, 5f))
					g.DrawString("P", font, Brushes.Black, _propertiesRectangle, new StringFormat
					{
						Alignment = StringAlignment.Center,
						LineAlignment = StringAlignment.Center
					});
				g.DrawRectangle(linePen, _propertiesRectangle);

				//Cancel button
				g.FillRectangle(Brushes.WhiteSmoke, _cancelRectangle);
				using (var font = new Font(Helper.EditorFontFamily, 5f))
					g.DrawString("C", font, Brushes.Black, _cancelRectangle, new StringFormat
					{
						Alignment = StringAlignment.Center,
						LineAlignment = StringAlignment.Center
					});
				g.DrawRectangle(linePen, _cancelRectangle);
			}


			//Orders with strategies: cross out the properties button
			if (DedicatedTriggerType == "Provider Plugin"
				&& !IsProposal
				&& this is ChartOrder
				&& !IsPending
				&& GetOrderStatus() != ChartOrder.StatusType.Filled)
			{
				using (Pen dPen = new Pen(Brushes.Black))
				{
					dPen.Width = 5;
					g.DrawLine(dPen, _propertiesRectangle.X + 1, _propertiesRectangle.Y + 1, _propertiesRectangle.X + _propertiesRectangle.Width - 2, _propertiesRectangle.Y + _propertiesRectangle.Height - 2);
					g.DrawLine(dPen, _propertiesRectangle.X + _propertiesRectangle.Width - 2, _propertiesRectangle.Y + 1, _propertiesRectangle.X + 1, _propertiesRectangle.Y + _propertiesRectangle.Height - 2);
				}

				//Delete Order
				if (!IsMarket && !IsPlaced)
				{
					g.FillRectangle(Brushes.WhiteSmoke, _cancelRectangle);
					using (var font = new Font(Helper.EditorFontFamily, 5f))
						g.DrawString("C", font, Brushes.Black, _cancelRectangle, new StringFormat
						{
							Alignment = StringAlignment.Center,
							LineAlignment = StringAlignment.Center
						});
					g.DrawRectangle(linePen, _cancelRectangle);
				}
			}

			//Confirm Button
			if (!this.
				Confirmed &&
				!this.
				IsProposal &&
				(this is ChartOrder) == false)
			{
				g.FillRectangle(new SolidBrush(Color.FromArgb(255, 238, 235)), _confirmRectangle); //clear color for confirm button
				g.DrawImage(DRASALIA.Tags.TagGeneralBarAppearance.PngConfirm, _confirmRectangle.X + 2, _confirmRectangle.Y + 2, _confirmRectangle.Width - 5, _confirmRectangle.Height - 5);

				g.DrawRectangle(linePen, _confirmRectangle);
			}
		}

		private Pen GetBoundsPen(ChartPanel pnl)
		{
			return pnl != null && pnl.MarketChart.IsSelected(this) ? new Pen(_ap.ColorText, 2) : new Pen(_ap.ColorLine);
		}

		protected void DrawDefaultBoxes(ChartPanel pnl, Graphics g, object fillBrush)
		{
			DrawAndFillQuantityRect(g, fillBrush);
			var linePen = GetBoundsPen(pnl);

			DrawBoundsAndFillPropertiesAndConfirmRect(pnl, g, linePen);
		}

		/// <summary>
		/// Paint strings in boxes
		/// </summary>
		protected void DrawDefaultStrings(ChartPanel pnl, Graphics g, Brush textBrush, StringFormat stringFormat)
		{
			//Draw Limit
			{
				DrawLimitPrice(g, textBrush, stringFormat);
			}

			//Draw Confirm Button
			if (!_confirmed && !IsProposal)
			{
				g.FillRectangle(Brushes.LightGreen, _confirmRectangle);
				g.DrawImage(DRASALIA.Tags.TagGeneralBarAppearance.PngConfirm, _confirmRectangle.X + 2, _confirmRectangle.Y + 2, _confirmRectangle.Width - 5, _confirmRectangle.Height - 5);
			}
		}

		protected virtual void DrawLimitPrice(Graphics g, Brush textBrush, StringFormat stringFormat)
		{
			using (var font = new Font(Helper.EditorFontFamily, 7f))
				g.DrawString(_limitPriceString, font, textBrush, _limitRectangle, stringFormat);
		}

		/// <summary>
		/// Get text color for panel
		/// </summary>
		/// <param name="pnl"></param>
		/// <returns></returns>
		protected Brush GetTextBrush(ChartPanel pnl)
		{
			Color textColor;
			if (pnl.MarketChart.IsSelected(this))
			{
				textColor = _ap.ColorText;
			}
			else if (DedicatedTriggerType == "G_TC_PLUGIN")
			{
				textColor = Color.DarkBlue;
			}
			else if (this is ChartOrder &&
					 Instrument.OrderMode.Long == (Instrument.OrderMode) ((ChartOrder) this).OrderMode &&
					 pnl.MarketChart.ChartProperties.BaseDataSerie.Instrument.TickSize > pnl.MarketChart.CurrentPrice - Price)
			{
				textColor = Color.DarkRed;
			}
			else if (this is ChartOrder &&
					 Instrument.OrderMode.Short == (Instrument.OrderMode) ((ChartOrder) this).OrderMode &&
					 pnl.MarketChart.ChartProperties.BaseDataSerie.Instrument.TickSize > Price - pnl.MarketChart.CurrentPrice)
			{
				textColor = Color.DarkRed;
			}
			else
			{
				textColor = Color.DarkBlue;
			}

			return new SolidBrush(textColor);
		}

		/// <summary>
		/// Dark red for buy mode, blue for sell
		/// </summary>
		/// <returns></returns>
		protected Brush GetPriceMarkerFillBrush()
		{
			if (DedicatedTriggerType == "G_TC_PLUGIN")
				return Brushes.LightBlue;
			if (Instrument.OrderMode.Long == (Instrument.OrderMode) OrderMode)
				return Brushes.DarkRed;
			return Brushes.LightBlue;

		}

		/// <summary>
		/// Get Pen for this object
		/// </summary>
		/// <param name="isDirectOrder"></param>
		/// <returns></returns>
		protected Pen GetLinePen(bool isDirectOrder)
		{
			return this.IsProposal ?

				new Pen(Color.Black)
				:
				(isDirectOrder ? new Pen(_ap.ColorLine) : new Pen(_ap.ColorLine, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash });
		}
		/// <summary>
		/// Get Brush for UseBoxes
		/// </summary>
		/// <param name="pnl"></param>
		/// <returns></returns>
		protected object GetFillBrush(ChartPanel pnl)
		{
			// With GDI+ drawing a Brush is returned, otherwise the bare Color, so callers must
			// cast to the right type.
			return pnl.MarketChart.CurrentGDIPlus
				? (object) new SolidBrush(_ap.ColorConfirmable)
				: _ap.ColorConfirmable;
		}
		#endregion

		#endregion

		#region MOUSE, DRAG, DROP & SIZE-CHANGE, DLG CONTROLLER METHODS

		/// <summary>
		/// Trade Bar mouse-down-controller.
		/// </summary>
		/// <param name="spnl">Panel of initiation</param>
		/// <param name="dpnl">Panel of destination after mouse-up</param>
		/// <param name="x">x-coordinate</param>
		/// <param name="y">y-coordinate</param>
		/// <param name="mop">Mouse-operation</param>
		/// <returns></returns>
		public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			var mt = MouseHelper.GetMouseModeTest(this, spnl, dpnl, x, y, mop);

			var p = new Point(x, y);

			// A press on the panel body while the bar may move starts a move drag; the start y is
			// kept in _orgY so later moves measure from it. Presses below the destination panel's
			// height are left to the other handlers.
			if (!mt.Handled && mt.MouseAt == Enums.MouseAt.Panel && CanMove &&
			    (mop == MouseOperation.LeftDown && y <= dpnl.Height))
			{
				_orgY = y;
				mt.MouseMode = Enums.MouseMode.Move;
				MouseHelper.UpdateMouseModeTest(spnl, dpnl, this, mt);
				return true;
			}

			// Hovering the cancel box of an unconfirmed, movable bar is reported as unhandled so
			// no hover feedback is shown.
			if (_confirmed == false && CanMove &&
			    mop == MouseOperation.Move &&
			    _cancelRectangle.Contains(p))
			{
				// never show this for direct orders
				return false;
			}

			// Double-clicking the quantity box confirms only an unconfirmed bar that is not yet
			// placed.
			if (_qtyRectangle.Contains(p) && mop == MouseOperation.DoubleClick && !_confirmed && IsPlaced == false)
			{
				dpnl.MarketChart.Cursor = Cursors.Default;
				mt.MouseMode = Enums.MouseMode.Up;
				mt.Handled = true;

				Confirm(spnl);
				return false;
			}

			if (_modeRectangle.Contains(p) && mop == MouseOperation.LeftDown)
			{
				var contextMenu = new ContextMenuStrip();

				var items = new List<ToolStripItem>();
	
				if (this is ChartAlert == false)
				{
					foreach (var o in Enum.GetValues(typeof (Instrument.OrderMode)))
					{
						var mi = new ToolStripMenuItem {Name = "miOrderMode" + o, Text = o.ToString(), Tag = o};
						mi.Click += (sender, ex) => { ChangeOrderMode(spnl, (int) ((ToolStripMenuItem) sender).Tag); };
						items.Add(mi);
					}
				}
				else
				{
					foreach (var o in Enum.GetValues(typeof(Instrument.AlertMode)))
					{
						var mi = new ToolStripMenuItem { Name = "miOrderMode" + o, Text = o.ToString(), Tag = o };
						mi.Click += (sender, ex) => { ChangeOrderMode(spnl, (int)((ToolStripMenuItem)sender).Tag); };
						items.Add(mi);
					}
				}

				items.Add(new ToolStripSeparator());
				items.Add(UIHelper.CreateUserHelpDocumentationMenuItem("ORDERS/ChartTradebar.htm#OrderSide"));

				contextMenu.Items.AddRange(items.ToArray());
				contextMenu.Show(dpnl.MarketChart, p);

				mt.MouseMode = Enums.MouseMode.Up;
				mt.Handled = true;

				return false;
			}

			if (_strategyRectangle.Contains(p) && mop == MouseOperation.LeftDown && this is ChartOrder)
			{
				var contextMenu = new ContextMenuStrip();

				var items = new List<ToolStripItem>();


				if (this is ChartAlert == false)
				{
					foreach (string s in this.Strategies)
					{
						var mi = new ToolStripMenuItem {Name = "miStrategy" + s, Text = s, Tag = s};
						mi.Click += (o, ex) => { ChangeStrategy(spnl, (string) ((ToolStripMenuItem) o).Tag); };
						items.Add(mi);
					}
				}
				else
				{
					// show alert order types
					foreach(var s in new []{"Limit/Stop", "Stop Market"})
					{
						var mi = new ToolStripMenuItem {Name = "miOrderType" + s, Text = s, Tag = s};
						mi.Click += (o, ex) => { ChangeStrategy(spnl, ((ToolStripMenuItem)o).Tag.ToString()); };
						items.Add(mi);
					}
				}

				items.Add(new ToolStripSeparator());
				items.Add(UIHelper.CreateUserHelpDocumentationMenuItem("ORDERS/ChartTradebar.htm#Strategy"));

				contextMenu.Items.AddRange(items.ToArray());
				contextMenu.Show(dpnl.MarketChart, p);

				mt.MouseMode = Enums.MouseMode.Up;
				mt.Handled = true;

				return false;
			}


			if (mt.MouseMode == Enums.MouseMode.Drag)
			{
				_oldCursor = dpnl.MarketChart.Cursor;
				dpnl.MarketChart.Cursor = Cursors.Hand;
			}
			else if (mt.MouseMode == Enums.MouseMode.Up)
			{
				if (_oldCursor != null)
				{
					dpnl.MarketChart.Cursor = _oldCursor;
					_oldCursor = null;
				}
			}

			// Without an Action delegate the bar ignores the remaining clicks, including the hit
			// trigger menu and price drags.
			if (Action == null)
			{
				return false;
			}

			if (mt.RectangleIndex == 0 && mop == MouseOperation.LeftDown)
			{
				mt.MouseMode = Enums.MouseMode.Increase;
				mt.Handled = true;
			}

			if (mop == MouseOperation.DoubleClick && _hitTriggerRectangle.Contains(p))
			{
				var contextMenu = new ContextMenuStrip();

				var items = new List<ToolStripItem>();

				var items_strings = new List<string>
					{
						ChartTraderBarHelper.HITNONE,
						ChartTraderBarHelper.HITBID,
						ChartTraderBarHelper.HITASKFORUP,
						ChartTraderBarHelper.HITASKFORDOWN,
					};

				int i = 0;
				for (i = 0; i < items_strings.Count; i++)
				{
					// The loop index is copied so each menu item keeps its own position; the Tag,
					// used as the hit trigger value, is that position, so the list order sets the
					// trigger numbers.
					var pos = i;
					var mi = new ToolStripMenuItem();
					mi.Name = "miHitType" + items_strings[pos];
					mi.Text = items_strings[pos];
					mi.Tag = pos;
					mi.Click += (o, ex) => { ChangeHitTrigger(spnl, (int) ((ToolStripMenuItem) o).Tag); };
					items.Add(mi);
				}

				items.Add(new ToolStripSeparator());
				items.Add(UIHelper.CreateUserHelpDocumentationMenuItem("ORDERS/ChartTradebar.htm#HitTrigger"));

				contextMenu.Items.AddRange(items.ToArray());
				contextMenu.Show(dpnl.MarketChart, p);

				mt.MouseMode = Enums.MouseMode.Up;
				mt.Handled = true;

				return false;
			}

			if (mop == MouseOperation.LeftDown)
			{
				// The two panels can differ in height, so the cursor is put back at _orgY shifted
				// by this difference to land on the same spot in the source panel.
				int difference = spnl.Height - dpnl.Height;
				if (mt.RectangleIndex == 2 && mt.MouseMode != Enums.MouseMode.Drag)
				{
					// _isMouseDown makes this block run once per press; it is never cleared in
					// this class, so later presses skip it.
					if (!_isMouseDown)
					{
						// check if the order mode is allowed to change to the default second mode
						var orderMode = this is ChartAlert ? (int)Instrument.AlertMode.Buy : (int)Instrument.OrderMode.Long;
						var allowed = this.IsOrderModeAllowedCallback == null || this.IsOrderModeAllowedCallback(this, orderMode);
						if (!allowed) return false;

						Point mousePos = Control.MousePosition;
						mt.MouseMode = Enums.MouseMode.Increase;
						mt.Handled = true;
						_confirmed = false;
						_orgY = y;
						GUIDedicatedHelper.ConvertToTemplate(this);
						this.UpdateState();
						spnl.MarketChart.UpdateProjection(dpnl, mousePos.X, mousePos.Y, false);
						// The mode is only written when it differs, so an already matching bar
						// does not trigger a needless mode update.
						if (OrderMode != orderMode)
							GUIDedicatedHelper.SetOrderMode(this, orderMode);
						mousePos.Y = _orgY + difference;
						Cursor.Position = mousePos;
						_isMouseDown = true;
					}
				}

				return false;
			}

			if (mop == MouseOperation.DoubleClick && mt.RectangleIndex >= 1)
			{
				mt.Handled = true;
				AllowPriceChange = !AllowPriceChange;
				dpnl.MarketChart.Mark2Invalidate(false);
				dpnl.Invalidate();
				return false;
			}

			// The && binds tighter than ||, so this runs on any mouse-up, or on a move only while
			// the bar is in Move mode.
			if (mop == MouseOperation.Move && _mouseMode == Enums.MouseMode.Move || mop == MouseOperation.LeftUp)
			{
				double v;
				// A price is sought from the values at y and at y - 1, one pixel apart; if one is
				// found the bar becomes Pending and the drag stays handled.
				if (TryGetPrice(spnl.Projection.PrcPel(y, true), spnl.Projection.PrcPel(y - 1, true), out v))
				{
					_orgY = y;
					mt.MouseMode = Enums.MouseMode.Pending;
					MouseHelper.UpdateMouseModeTest(spnl, dpnl, this, mt);
					mt.Handled = true;
					return false;
				}
				else
				{
					// Without a price, a release or an active drag ends as Up so the cursor is
					// restored; a plain move resets to None.
					if (mop == MouseOperation.LeftUp || mt.MouseMode == Enums.MouseMode.Drag)
						mt.MouseMode = Enums.MouseMode.Up;
					else
						mt.MouseMode = Enums.MouseMode.None;
				}
			}

			mt.Handled = true;

			if (mt.MouseMode == Enums.MouseMode.Drag) dpnl.MarketChart.Cursor = Cursors.Cross;
			MouseHelper.UpdateMouseModeTest(spnl, dpnl, this, mt);

			return false;
		}

		/// <summary>
		/// Hides the order bars and shows a text box to edit a value of the bar
		/// </summary>
		/// <param name="spnl"></param>
		/// <param name="dpnl"></param>
		/// <param name="del"></param>
		/// <param name="value"></param>
		/// <param name="isOrderSize"></param>
		/// <param name="rect"></param>
		/// <param name="shouldIgnoreMouseWheel"></param>
		protected void ShowChartEditorTextBox(ChartPanel spnl, ChartPanel dpnl, ChartEditorTextBox.ChangeDelegate del, string value, bool isOrderSize, Rectangle rect, bool shouldIgnoreMouseWheel = false)
		{
			// Order bars are hidden while the editor is open so they do not cover it; IsEditing
			// marks the chart as being edited.
			foreach (var b in spnl.MarketChart.DataBoxes)
				if (b.Template is ChartOrder) //only hides order-bar
					b.Template.Show = false;
			spnl.MarketChart.IsEditing = true;
			var et = new ChartEditorTextBox(spnl, dpnl, del, value, shouldIgnoreMouseWheel);
			// Fix runs deferred, after the text box is created and its bounds set.
			this.RunDeferred(() => et.Fix(isOrderSize));
			et.Bounds = rect;
		}

		protected void ShowChartEditorComboBox(ChartPanel spnl, ChartPanel dpnl, Rectangle rect, IEnumerable<object> objects, int selectedIndex, ChartEditorComboBox.ChangeDelegate del)
		{
			foreach (var b in spnl.MarketChart.DataBoxes)
				if (b.Template is ChartOrder) //only hides order-bar
					b.Template.Show = false;
			spnl.MarketChart.IsEditing = true;
			var cb = new ChartEditorComboBox(spnl, dpnl, objects, selectedIndex, del);
			this.RunDeferred(cb.Fix);
			cb.Bounds = rect;
		}

		#endregion

		#endregion

		#region Utility and misc. methods

		/// <summary>
		/// Draws a trade bar at a certain price with text in various colours. this marker contains the limit or stop value
		/// as shown on the limit lines for each respective chart object (profit target, stop loss, entry trigger).
		/// </summary>
		/// <param name="g">The Graphics surface</param>
		/// <param name="me">The object the marker belongs to</param>
		/// <param name="pnl">The panel in which to draw</param>
		/// <param name="left">Whether to draw on the left-hand side of the screen</param>
		/// <param name="price">Y co-ordinate</param>
		/// <param name="line">The pen to use to draw</param>
		/// <param name="fill">The brush to use to draw</param>
		/// <param name="text">The brush to use to draw text</param>
		public static void DrawPriceMarker(Graphics g, Taggable me, ChartPanel pnl, bool left, double price, Pen line, Brush fill, Brush text)
		{
			var priceString = GetFormattedPrice(me, pnl, price);
			DrawPriceMarker(g, me, pnl, left, price, priceString, line, fill, text);
		}

		protected static string GetFormattedPrice(Taggable me, ChartPanel pnl, double price)
		{
			var controller = me;

			// controller is me, so this branch runs only for a null me, where the ChartOrder test
			// fails and null is returned.
			if (controller == null)
			{
				if (me is ChartOrder == false)
					return null;
				controller = ((ChartOrder) me)._entryTriggerLimit;
			}

			return ((ChartTraderBar) controller).LimitPriceString;
		}

		public static Rectangle DrawPriceMarker(Graphics g, Taggable me, ChartPanel pnl, bool left, double price, string priceText, Pen line, Brush fill, Brush text)
		{
			// A NaN price has no screen position, so an empty rectangle is returned and nothing is
			// drawn.
			if (double.IsNaN(price))
				return new Rectangle();

			// The marker sits at the right edge by default, or at x = 1 when left is set.
			var loc = new Point(pnl.Width - 1, (int) pnl.Projection.PrcPel(price, false));

			if (left)
			{
				loc.X = 1;
			}

			using (GraphicsPath gp = GetChartOrderPath(pnl, left, loc))
			{
				g.FillPath(fill, gp);
				g.DrawPath(line, gp);
			}

			using (
				var font = new Font(Helper.EditorFontFamily,
					(float) (pnl.MarketChart.OrderDataBoxFontSize*pnl.MarketChart.Font.Size)))
			{
				g.DrawString(priceText, font, text, loc.X, loc.Y + 2 - 8, sf);
			}

			// The returned hit box is a square of side 2 * DedicatedBarWidth centred on the marker
			// point.
			return new Rectangle(loc.X - DedicatedBarWidth, loc.Y - DedicatedBarWidth, DedicatedBarWidth*2, DedicatedBarWidth*2);
		}

		#endregion

		/// <summary>
		/// Occurs when the object is selected
		/// </summary>
		/// <param name="selected"></param>
		/// <param name="pnl"></param>
		public void OnSelect(bool selected, ChartPanel pnl)
		{
			if (!selected)
				pnl.MarketChart.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Retrieves the size of an ChartTraderbar object
		/// </summary>
		/// <param name="pnl"></param>
		public virtual ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public void Sync(IChartPanelObject sourceObject)
		{
			this.SyncFrom(sourceObject);
		}

		#region dispose section

		/// <summary>
		/// Delete bars- Only GUI cleanup not deleting provider
		/// </summary>
		public virtual void Dispose()
		{
		}

		#endregion
		#endregion
	}
}
