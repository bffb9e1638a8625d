namespace DRASALIA
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using ValbeZa.Controls;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;

    public partial class ChartQuickTrader : Taggable, IChartPanelObject, IChartObjectsNotifyReceiver, IDisposable
    {
        private Rectangle _bound;
        private IRealSizeFormatter _formatter;
        private bool _minimizeQuickTraderBoxInChart, _showProgressBar;

        public static readonly Size EditorSize = new Size(210, 80);
        private static readonly Size minimizedSize = new Size(210, 115);
        private static readonly Size popupButtonSize = new Size(20, 20);
        private static readonly Size popupSize = new Size(EditorSize.Width / 2, popupButtonSize.Height);
        public const int EditorPositionMargin = 2;
        private ChartPanel parentPanel;
        private int widthWithoutPriceScale;
        private bool _isKeyInput;

        private static readonly StringFormat sf = new StringFormat
                                                  {
                                                      Alignment = StringAlignment.Far,
                                                      LineAlignment = StringAlignment.Center,
                                                      Trimming = StringTrimming.Word,
                                                      FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip
                                                  };

        private SolidBrush levelsBrush;
        private static readonly Pen whitePen = new Pen(Color.White, 1.5f);
        private static readonly Pen blackPen = new Pen(Color.Black, 1.5f);
        private static readonly SolidBrush whiteBackBrush = new SolidBrush(Color.FromArgb(200, Color.LimeGreen));
        private static readonly SolidBrush orangeBackBrush = new SolidBrush(Color.FromArgb(200, DefaultColors.Red));
        private static readonly SolidBrush grayBackgroundBrush = new SolidBrush(Color.FromArgb(200, DefaultColors.Red));


        private int _priceLevels = 10, _lastMax, _lastMin, _lastBuyVol, _lastSellVol;
        public SolidBrush BuyBackBrush, BuyForeBrush, SellBackBrush, SellForeBrush;

        /// <summary>
        /// Get with of the ladder, including labels with price and volume. Without price scale.
        /// </summary>
        public int Width;
        private double _bidPrice, _askPrice;

        public Level2GetterDelegate Level2GetterCallback;

        public event EventHandler<OrderEventArgs> NewMarketOrder, NewLimitOrder, NewStopOrder, NewStopLimitOrder;
        public event EventHandler ValueChanged;

        private List<string> _strategies;

        private string _selectedStrategy;

        private Rectangle _buyFrame;
        private Rectangle _sellFrame;
        private Rectangle _popupButtonBuy;
        private Rectangle _popupButtonSell;
        private Rectangle _popupButtonClose;

        private int chartWidth, chartHeight;

        private Point _editorLocation;
        private Point _lastMove;

        private Cursor _cursorHandOrSizeAll;

        /// <summary>
        ///     True = Quick Trader als Button minimiert; false = Quick Trader angezeigt
        /// </summary>
        public bool MinimizeQuickTraderBoxInChart
        {
            get { return _minimizeQuickTraderBoxInChart; }
            set { _minimizeQuickTraderBoxInChart = value; }
        }

        private readonly ChartEditorNumericUpDown _nudQuantity;

        private readonly AlroniaTextBox _cmbStrategies;

        private Bitmap image;

        private Bitmap imageBuy;

        private bool _hasSelectedImageBuy;

        private readonly ChartEditorComboBox _cmbPriceLevels;

        private Bitmap imageSell;

        private bool _hasSelectedImageSell;

        private bool _autoScalePriceLevels = true;

        private readonly AdaptiveFont _adaptiveFont;

        #region Properties

        public Rectangle Bound
        {
            get { return _bound; }
            private set { _bound = value; }
        }

        /// <summary>
        /// Get or set the number of price levels. Only active if <see cref="AutoScalePriceLevels"/> is false.
        /// Should be called before any paint operation.
        /// </summary>
        public int PriceLevels
        {
            get { return _priceLevels; }
            // Negative counts are clamped to 0 when set through this property.
            set { _priceLevels = Math.Max(0, value); }
        }

        public IRealSizeFormatter RealSizeFormatter
        {
            get { return _formatter; }
            set { _formatter = value; }
        }

        public bool AutoScalePriceLevels
        {
            get { return _autoScalePriceLevels; }
            set
            {
                _autoScalePriceLevels = value;
                UpdateNeeded = true;
            }
        }

        public bool UpdateNeeded { get; private set; }

        #region IChartPanelObject Members

        public Type ObjectType
        {
            get { return GetType(); }
        }

        public int BuyLineWidth { get; set; }

        public int SellLineWidth { get; set; }

        public int DistanceBetweenBuySell { get; set; }

        public int DistanceToPriceScale { get; set; }

        public int WidthWithoutPriceLevels
        {
            get { return widthWithoutPriceScale; }
        }

        /// <summary>
        /// Prices are passed on to the quantity field so it has the current bid and ask.
        /// </summary>
        public double BidPrice
        {
            get { return _bidPrice; }
            set
            {
                _bidPrice = value;
                _nudQuantity.BidPrice = value;
            }
        }

        public double AskPrice
        {
            get { return _askPrice; }
            set
            {
                _askPrice = value;
                _nudQuantity.AskPrice = value;
            }
        }

        public IEnumerable<string> Strategies
        {
            get { return _strategies; }
        }

        /// <summary>
        /// The list is copied so later changes to the caller's list do not affect it; the selection
        /// is cleared before the new strategy is set.
        /// </summary>
        public void SetStrategies(IList<string> strategies, string strategy)
        {
            _selectedStrategy = null;
            _strategies = new List<string>(strategies);
            SelectedStrategy = strategy;
        }

        public string SelectedStrategy
        {
            get { return _selectedStrategy; }
            set { _selectedStrategy = value; }
        }

        public int Quantity
        {
            // The quantity field allows 1 to Instrument.MAX_QUANTITY; the value is cast to int.
            get { return (int) _nudQuantity.Value; }
            set { _nudQuantity.Value = value; }
        }

        public bool QuantityEnable
        {
            get { return _nudQuantity.Enabled;}
            set { _nudQuantity.Enabled = value;}
        }

        #endregion

        public Point EditorLocation
        {
            get { return _editorLocation; }
            set { _editorLocation = value; }
        }

        #endregion

        #region Constructor/Destructor

        public ChartQuickTrader()
        {
            _isKeyInput = false;

            // Level colors come from the general chart style when it is a ChartStyle (a trade manager's
            // options of another generation, under UNRESOLVED_API); otherwise fixed system brushes are used.
#if UNRESOLVED_API
            ChartStyle cs = Core.Instance.TradeManager.GeneralOptions.Style as ChartStyle;
            if (cs != null)
            {
                BuyBackBrush = new SolidBrush(cs.BidLevelsBackColor);
                BuyForeBrush = new SolidBrush(cs.BidLevelsForeColor);
                SellBackBrush = new SolidBrush(cs.AskLevelsBackColor);
                SellForeBrush = new SolidBrush(cs.AskLevelsForeColor);
            }
            else
#endif
            {
                BuyBackBrush = Brushes.SkyBlue as SolidBrush; 
                BuyForeBrush = Brushes.Black as SolidBrush; 
                SellBackBrush = Brushes.LightGreen as SolidBrush; 
                SellForeBrush = Brushes.Black as SolidBrush; 
            }
            
            _cursorHandOrSizeAll = Cursors.SizeAll;
            _nudQuantity = new ChartEditorNumericUpDown
                                   {
                                       Dock = DockStyle.Fill,
                                       TextAlign = HorizontalAlignment.Right,
                                       Margin = new Padding(0),
                                       Minimum = 1,
                                       Width = 20,
                                       Maximum = Instrument.MAX_QUANTITY,
                                   };
            // Both editor controls are created visible; MouseTest and OnSelect later show, hide or
            // move them on the panel.
            _nudQuantity.Select();
            _nudQuantity.Visible = true;
            

            _cmbStrategies = new AlroniaTextBox()
                                        {
                                            Dock = DockStyle.Fill,
                                            Name = "cmbStrategies",
                                            Width = 60,
                                        };
            _cmbStrategies.Select();
            _cmbStrategies.Visible = true;
            _cmbStrategies.TextChanged += cmbStrategies_TextChanged;
            
            _adaptiveFont = new AdaptiveFont(this.GetType().ToString());

            #region Images

            #region Buy-Button

            // A relative path under the scripts folder takes precedence; the program files image
            // is the fallback when that file is absent.
            string pth = "scripts\\Indicators\\ValbeZa.ChartingLibrary.Nevron\\tradebutton_blue_full.png";
            if (!System.IO.File.Exists(pth))
                image = (Bitmap)Bitmap.FromFile(ChartImagePath("tradebutton_blue_full.png"));
            else
                image = (Bitmap)Bitmap.FromFile(pth);

            pth = "scripts\\Indicators\\ValbeZa.ChartingLibrary.Nevron\\tradebutton_blue.png";
            if (!System.IO.File.Exists(pth))
                imageBuy = (Bitmap)Bitmap.FromFile(ChartImagePath("tradebutton_blue.png"));
            else
                imageBuy = (Bitmap)Bitmap.FromFile(pth);

            // If either loaded image is not the editor size, both buy images are reloaded from the
            // program files path and scaled to EditorSize. The check looks only at the full buy
            // image.
            if (image.Width != EditorSize.Width || image.Height != EditorSize.Height)
            {
                image =
                    new Bitmap(Image.FromFile(ChartImagePath("tradebutton_blue_full.png")),
                               EditorSize.Width, EditorSize.Height);
                imageBuy =
                    new Bitmap(Image.FromFile(ChartImagePath("tradebutton_blue.png")),
                               EditorSize.Width, EditorSize.Height);
            }

            // The selected-image flag depends on the image shape: true when it is at least as tall
            // as it is wide.
            if (image.Height >= image.Width)
                _hasSelectedImageBuy = true;
            else
                _hasSelectedImageBuy = false;
            #endregion Buy-Button

            #region Sell-Button

            pth = "scripts\\Indicators\\ValbeZa.ChartingLibrary.Nevron\\tradebutton_red.png";
            if (!System.IO.File.Exists(pth))
                imageSell = (Bitmap)Bitmap.FromFile(ChartImagePath("tradebutton_red.png"));
            else
                imageSell = (Bitmap)Bitmap.FromFile(pth);

            if (imageSell.Width != EditorSize.Width || imageSell.Height != EditorSize.Height)
            {
                imageSell =
                    new Bitmap(Image.FromFile(ChartImagePath("tradebutton_red.png")),
                               EditorSize.Width, EditorSize.Height);
            }

            if (imageSell.Height >= imageSell.Width)
                _hasSelectedImageSell = true;
            else
                _hasSelectedImageSell = false;
            #endregion Sell-Button

            #endregion Images
            
            _cmbPriceLevels = new ChartEditorComboBox();
            // The combo box gets its default selection through SelectDefaultPriceLevel once the
            // items are set.
            _cmbPriceLevels.SetItems(new[]
                                         {
                                             new ComboBoxItemDataSource {Text = ControlResources.LabelMinimize, Value = -1},
                                             new ComboBoxItemDataSource {Text = "5", Value = 5},
                                             new ComboBoxItemDataSource {Text = "10", Value = 10},
                                             new ComboBoxItemDataSource {Text = "20", Value = 20},
                                             new ComboBoxItemDataSource {Text = "40", Value = 40},
                                             new ComboBoxItemDataSource {Text = ControlResources.LabelAuto, Value = 0},
                                         }, SelectDefaultPriceLevel);

            _cmbPriceLevels.SelectedIndexChanged += cmbPriceLevels_SelectedIndexChanged;
        }

        #endregion

        private void cmbStrategies_TextChanged(object sender, EventArgs e)
        {
            // The selected strategy follows every edit of the strategy text.
            _selectedStrategy = _cmbStrategies.Text;
        }

        #region IChartPanelObject Members

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            // A miss clears key input so typing no longer goes to the quick trader.
            if (!MouseTest(dpnl, x, y, mop))
            {
                _isKeyInput = false;

                return false;
            }

            // An empty editor location means no editor is open, so the hit is reported as handled
            // without showing the controls.
            if (_editorLocation == Point.Empty)
            {
                return true;
            }

            // Only Panel 0 (the main panel) shows the editor
            if (dpnl.Index == 0)
            {
                _editorLocation = GetEditorLocation(dpnl);

                _cmbPriceLevels.Visible = true;
                _cmbPriceLevels.Enabled = true;
                _cmbStrategies.Visible = true;
                _cmbStrategies.Enabled = true;
                _nudQuantity.Visible = true;
                _nudQuantity.Enabled = true;
                _cmbPriceLevels.Visible = true;
                _cmbPriceLevels.Enabled = true;

                dpnl.Invalidate();
            }

            return false;
        }

        private bool MouseTest(ChartPanel pnl, int x, int y, MouseOperation mop)
        {
            // The previous progress-bar flag and editor location are kept so the panel is
            // refreshed only when one of them changed.
            bool tProgressBar = _showProgressBar;
            Point tEditorLocation = _editorLocation;

            // The progress-bar flag starts each test equal to the minimized state; the branches
            // below may override it.
            _showProgressBar = MinimizeQuickTraderBoxInChart;
            
            // Each popup button acts only on MouseUp, so a press and release count as one click.
            if (_popupButtonBuy.Contains(new Point(x, y)) && mop == MouseOperation.LeftUp)
            {
                _showProgressBar = MinimizeQuickTraderBoxInChart = false;
                UpdateNeeded = true;

                return true;
            }

            if (_popupButtonClose.Contains(new Point(x, y)) && mop == MouseOperation.LeftUp)
            {
                _showProgressBar = MinimizeQuickTraderBoxInChart = true;
                UpdateNeeded = true;

                return true;
            }

            if (_popupButtonSell.Contains(new Point(x, y)) && mop == MouseOperation.LeftUp)
            {
                UpdateNeeded = true;

                if (_editorLocation == Point.Empty)
                {
                    _editorLocation = GetEditorLocation(pnl);
                    pnl.Refresh();
                }
                if (!MinimizeQuickTraderBoxInChart)
                    _showProgressBar = !_editorLocation.IsEmpty;
            }

            if ((_buyFrame.Contains(new Point(x, y)) || _sellFrame.Contains(new Point(x, y))) && mop == MouseOperation.LeftUp)
            {
                UpdateNeeded = true;

                // The first click on a frame with no editor location only places the editor; no
                // order is raised until a later click.
                if (_editorLocation == Point.Empty)
                {
                    _editorLocation = GetEditorLocation(pnl);
                    pnl.Refresh();
                }
                else
                {
                    // The click counts as buy only when it lies in both Bound and the buy frame;
                    // any other hit in either frame becomes a sell order.
                    ChartQuickTrader.OrderEventArgs args = (Bound.Contains(new Point(x, y)) && _buyFrame.Contains(new Point(x, y))) ?
                         new OrderEventArgs { IsBuyOrder = true } :
                         new OrderEventArgs { IsBuyOrder = false };

                    // Modifier keys pick the order type: Ctrl+Shift gives stop-limit, Ctrl alone
                    // limit, Shift alone stop, none market. Ctrl+Shift is tested first, or it
                    // would fall into the Ctrl-only branch.
                    bool ctrlPressed = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                    bool shiftPressed = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

                    if (ctrlPressed && shiftPressed)
                        RaiseNewStopLimitOrderEvent(args);
                    else if (ctrlPressed)
                        RaiseNewLimitOrderEvent(args);
                    else if (shiftPressed)
                        RaiseNewStopOrderEvent(args);
                    else
                        RaiseNewMarketOrderEvent(args);

                    // After an order is raised the editor location is cleared and the box
                    // minimized, so the next click on a frame only reopens the editor instead of
                    // sending a second order.
                    _editorLocation = Point.Empty;
                    MinimizeQuickTraderBoxInChart = true;

                    pnl.Refresh();

                    return true;
                }
                _showProgressBar = !_editorLocation.IsEmpty;
            }

            // Nothing was hit in a way that returns early; repaint only if the visible state
            // moved.
            if (tProgressBar != _showProgressBar || tEditorLocation != _editorLocation)
                pnl.Refresh();



            return false;
        }

        /// <summary>
        /// Adds or removes the editor controls for the panel. On panel 0 selection also creates the
        /// description labels and stores each in the control's Tag so it can be removed later.
        /// </summary>
        public void OnSelect(bool selected, ChartPanel pnl)
        {
            if (selected && pnl.Index == 0)
            {
                pnl.Controls.Add(_cmbPriceLevels);
                pnl.Controls.Add(_nudQuantity);
                pnl.Controls.Add(_cmbStrategies);

                var lblLevels = new Label
                                    {
                                        BackColor = Color.FromArgb(64, 64, 64),
                                        ForeColor = Color.White,
                                        Size = new Size(40, 10),
                                        Text = "Levels",
                                        TextAlign = ContentAlignment.MiddleLeft
                                    };

                _cmbPriceLevels.Tag = lblLevels;
                pnl.Controls.Add(lblLevels);

                var lblQuantity = new Label
                                      {
                                          BackColor = Color.FromArgb(64, 64, 64),
                                          ForeColor = Color.White,
                                          Size = new Size(40, 10),
                                          Text = "Qty",
                                          TextAlign = ContentAlignment.MiddleLeft
                                      };

                _nudQuantity.Tag = lblQuantity;
                pnl.Controls.Add(lblQuantity);

                var lblStrategy = new Label
                                      {
                                          BackColor = Color.FromArgb(64, 64, 64),
                                          ForeColor = Color.White,
                                          Size = new Size(60, 10),
                                          Text = "Strategy",
                                          TextAlign = ContentAlignment.MiddleLeft
                                      };

                _cmbStrategies.Tag = lblStrategy;
                pnl.Controls.Add(lblStrategy);
                // The cursor used over the box is taken from the strategy field once its label is
                // added.
                _cursorHandOrSizeAll = _cmbStrategies.Cursor;
            }
            else if (selected && pnl.Index > 0)
            {
                pnl.Controls.Remove(_cmbPriceLevels);
                pnl.Controls.Remove(_nudQuantity);
                pnl.Controls.Remove(_cmbStrategies);
            }
            else if (!selected && pnl.Index == 0)
            {
                // Labels are moved off-screen before removal and each Tag is cleared so a later
                // select builds fresh labels.
                foreach (Control ctrl in new Control[] { _cmbPriceLevels, _nudQuantity, _cmbStrategies })
                {
                    var lblDescription = ctrl.Tag as Label;
                    if (lblDescription != null)
                    {
                        lblDescription.Location = new Point(-255, -255);
                        pnl.Controls.Remove(lblDescription);
                    }
                    ctrl.Tag = null;
                }
                pnl.Controls.Remove(_cmbPriceLevels);
                pnl.Controls.Remove(_nudQuantity);
                pnl.Controls.Remove(_cmbStrategies);
            }
            else if (!selected && pnl.Index > 0)
            {
                pnl.Controls.Remove(_cmbPriceLevels);
                pnl.Controls.Remove(_nudQuantity);
                pnl.Controls.Remove(_cmbStrategies);
                foreach (Control ctrl in new Control[] { _cmbPriceLevels, _nudQuantity, _cmbStrategies })
                {
                    var lblDescription = ctrl.Tag as Label;
                    if (lblDescription != null)
                    {
                        lblDescription.Location = new Point(-255, -255);
                        lblDescription.Visible = false;
                        pnl.Controls.Remove(lblDescription);
                    }
                    ctrl.Tag = null;
                    ctrl.Visible = false;
                }
                // Clearing the strategy and disabling the quantity field leave the editor
                // unselected and stop it from being moved.
                SelectedStrategy = null; //For unselect comboBox
                QuantityEnable = false; //For not move editor
            }
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public void Sync(IChartPanelObject sourceObject)
        {
        }

        #endregion

        

        #region Methods

        /// <summary>
        /// Compact volume text: 1,500,000,000 gives 1.5B, 250,000,000 gives 250M, 25,000 gives 25K.
        /// Values from 10,000 up to 100,000,000 use K, so 5,000,000 shows as 5000K; below 10,000
        /// the plain number is used.
        /// </summary>
        private static string FormatLongVolume(long vol)
        {
            if (vol >= 1000000000)
            {
                return (vol/(double) 1000000000).ToString(FormatProvider.TraderFormat) + "B";
            }

            if (vol >= 100000000)
            {
                return (vol / (double)1000000).ToString(FormatProvider.TraderFormat) + "M";
            }

            if (vol >= 10000)
            {
                return (vol/(double) 1000).ToString(FormatProvider.TraderFormat) + "K";
            }

            return vol.ToString(FormatProvider.TraderFormat);
        }
        #endregion

        #region Events

        private void cmbPriceLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ind = _cmbPriceLevels.SelectedIndex;
            if (ind < 0)
                return;

            // Item values: -1 toggles minimizing, 0 is automatic scaling, and 5, 10, 20 or 40 set
            // a fixed level count. The value is written to the field directly, so the Math.Max
            // clamp in PriceLevels does not apply and -1 is stored.
            _priceLevels = (int) ((ComboBoxItemDataSource) _cmbPriceLevels.Items[ind]).Value;

            // Choosing the minimize item flips the state each time it is selected, so it both
            // minimizes and restores.
            if (_priceLevels < 0)
                MinimizeQuickTraderBoxInChart = !MinimizeQuickTraderBoxInChart;

            // parentPanel is set only in OnAdded, so this handler needs the object to have been
            // added to a panel first.
            parentPanel.Refresh();
            // Auto scaling is on only for the value 0; any fixed count or the minimize item turns
            // it off and marks an update.
            UpdateNeeded = AutoScalePriceLevels = _priceLevels == 0;
        }

        /// <summary>
        /// Selects the last item, the automatic entry, as the starting level count.
        /// </summary>
        private void SelectDefaultPriceLevel(ChartEditorComboBox comboBox)
        {
            comboBox.SelectedIndex = comboBox.Items.Count - 1;
        }

        #endregion
        #region Selection events

        /// <summary>
        /// Builds the arguments from the current quantity and selected strategy, unlike the
        /// overloads that forward arguments as given.
        /// </summary>
        private void RaiseNewMarketOrderEvent(double price, bool isBuyOrder)
        {
            if (NewMarketOrder != null)
                NewMarketOrder(this, new OrderEventArgs
                                         {
                                             IsBuyOrder = isBuyOrder,
                                             Price = price,
                                             Quantity = Quantity,
                                             Strategy = SelectedStrategy
                                         });
        }

        private void RaiseNewLimitOrderEvent(OrderEventArgs args)
        {
            if (NewLimitOrder != null)
                NewLimitOrder(this, args);
        }

        private void RaiseNewStopOrderEvent(OrderEventArgs args)
        {
            if (NewStopOrder != null)
                NewStopOrder(this, args);
        }

        private void RaiseNewStopLimitOrderEvent(OrderEventArgs args)
        {
            if (NewStopLimitOrder != null)
                NewStopLimitOrder(this, args);
        }

        private void RaiseNewMarketOrderEvent(OrderEventArgs args)
        {
            if (NewMarketOrder != null)
                NewMarketOrder(this, args);
        }

        private void RaiseValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        public class OrderEventArgs : EventArgs
        {
            public bool IsBuyOrder { get; set; }
            public double Price { get; set; }
            public int Quantity { get; set; }
            public string Strategy { get; set; }
        }
        #endregion

        #region IChartObjectsNotifyReceiver Members

        /// <summary>
        /// Only the first panel the object is added to becomes the parent panel.
        /// </summary>
        void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
        {
            if (parentPanel == null) parentPanel = panel;
        }

        /// <summary>
        /// Removes the editor controls (price levels, quantity and strategy) and their labels from the parent panel.
        /// </summary>
        /// <param name="panel"></param>
        void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
        {
            parentPanel.Controls.Remove(_cmbPriceLevels);
            parentPanel.Controls.Remove(_nudQuantity);
            parentPanel.Controls.Remove(_cmbStrategies);
            _editorLocation = Point.Empty;
            MinimizeQuickTraderBoxInChart = false;

            foreach (Control ctrl in new Control[] { _cmbPriceLevels, _nudQuantity, _cmbStrategies })
            {
                var lblDescription = ctrl.Tag as Label;
                if (lblDescription != null)
                    parentPanel.Controls.Remove(lblDescription);
            }
            parentPanel.Refresh();
        }

        #endregion

        /// <summary>
        /// Resets the minimized and key-input flags; the panel controls are not touched here.
        /// </summary>
        public void Removed(ChartPanel chartPanel)
        {
            _minimizeQuickTraderBoxInChart = false;
            _isKeyInput = false;

        }

        public bool CheckIfPointInBounds(int x, int y)
        {
            return true;
        }

        public void Dispose()
        {
            _minimizeQuickTraderBoxInChart = false;
        }
    }
}
