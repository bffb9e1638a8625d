namespace ActionBarControls
{
    #region Imports
    using ValbeZa.ChartManager.ActionBar;
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
    using ValbeZa.Custom;
    using ValbeZa.CustomV;
#endif
    using ValbeZa.Plugins;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using ValbeZa.Helper;
    using System.Linq;
    using ControlItems;
    using DrawingItemHandlers;
    #endregion

    /// <summary>
    /// Control to display action items
    /// </summary>
    internal partial class ActionBarControl : Control
    {
        #region Private Members

        // Every action item has a tooltip
        private static ToolTip toolTip;
        // Array that hold the action items
        private readonly ButtonItemBase[] items;
        // Item where mouse is hover
        private ButtonItemBase hoverItem = null;
        // Item where mouse is down
        private ButtonItemBase pressedItem = null;
        // The action items, one of each kind
        private readonly ActionInstListView.ActionInstListBox instListConfig;
        private readonly TradeSharingGroups.TradeSharingGroupRenderer tradeSharingConfig;
        private readonly ActionBuySellControls.ActionBuySellControl buySellConfig;
        private readonly ActionOrderTemplateView.ActionOrderTemplateListBox orderTemplateConfig;
        private readonly ActionIndicatorsView.ActionIndicatorsListBox indicatorsConfig;
        private readonly DrawingItemHandlers.DrawingItemHandler drawingConfig;
        private readonly PriceStyleOverrides.PriceStyleController priceStyleConfig;
        private string label;
        private string title;
        private Point positionPadding = Point.Empty;

        /// <summary>
        /// Each delegate stays null until a handler is added through its Add method and returns to
        /// null when the last handler is removed. The matching On... method further down invokes it,
        /// when it is set, with this control as the sender.
        /// </summary>
        private EventHandler<ActionInstListItemEventArgs> instListItemClicked;
        private EventHandler<ActionBuySellItemEventArgs> buySellItemClicked;
        private EventHandler<ActionIndicatorsEventArgs> indicatorsClicked;
        private EventHandler<ActionIndicatorsEventArgs> indicatorsAdded;
        private EventHandler<ActionIndicatorsEventArgs> indicatorsRemoved;
        private EventHandler<EventArgs<ActionDrawingItem>> drawingClicked;
        private EventHandler<EventArgs<ActionPriceStyleItem>> priceStyleClicked;
        private EventHandler<ActionOrderTemplateEventArgs> orderTemplateClicked;
        private EventHandler<ActionTradeSharingItemEventArgs> tradeSharingItemClicked;

        #endregion Private Members

        #region Events

        /// <summary>
        /// Event for instrumentlists button
        /// </summary>
        public void AddInstListItemHandler(EventHandler<ActionInstListItemEventArgs> handler) { instListItemClicked += handler; }
        public void RemoveInstListItemHandler(EventHandler<ActionInstListItemEventArgs> handler) { instListItemClicked -= handler; }
        /// <summary>
        /// Event for buy button
        /// </summary>
        public void AddBuySellHandler(EventHandler<ActionBuySellItemEventArgs> handler) { buySellItemClicked += handler; }
        public void RemoveBuySellHandler(EventHandler<ActionBuySellItemEventArgs> handler) { buySellItemClicked -= handler; }
        /// <summary>
        /// Event for indicator button
        /// </summary>
        public void AddIndicatorsHandler(EventHandler<ActionIndicatorsEventArgs> handler) { indicatorsClicked += handler; }
        public void RemoveIndicatorsHandler(EventHandler<ActionIndicatorsEventArgs> handler) { indicatorsClicked -= handler; }
        /// <summary>
        /// Event for indicator button
        /// </summary>
        public void AddIndicatorsAddedHandler(EventHandler<ActionIndicatorsEventArgs> handler) { indicatorsAdded += handler; }
        public void RemoveIndicatorsAddedHandler(EventHandler<ActionIndicatorsEventArgs> handler) { indicatorsAdded -= handler; }
        /// <summary>
        /// Event for indicator button
        /// </summary>
        public void AddIndicatorsRemovedHandler(EventHandler<ActionIndicatorsEventArgs> handler) { indicatorsRemoved += handler; }
        public void RemoveIndicatorsRemovedHandler(EventHandler<ActionIndicatorsEventArgs> handler) { indicatorsRemoved -= handler; }
        /// <summary>
        /// Event for drawing button
        /// </summary>
        public void AddDrawingHandler(EventHandler<EventArgs<ActionDrawingItem>> handler) { drawingClicked += handler; }
        public void RemoveDrawingHandler(EventHandler<EventArgs<ActionDrawingItem>> handler) { drawingClicked -= handler; }
        /// <summary>
        /// Event for price style button
        /// </summary>
        public void AddPriceStyleHandler(EventHandler<EventArgs<ActionPriceStyleItem>> handler) { priceStyleClicked += handler; }
        public void RemovePriceStyleHandler(EventHandler<EventArgs<ActionPriceStyleItem>> handler) { priceStyleClicked -= handler; }
        /// <summary>
        /// Event for order template button
        /// </summary>
        public void AddOrderTemplateHandler(EventHandler<ActionOrderTemplateEventArgs> handler) { orderTemplateClicked += handler; }
        public void RemoveOrderTemplateHandler(EventHandler<ActionOrderTemplateEventArgs> handler) { orderTemplateClicked -= handler; }
        /// <summary>
        /// Event for tradesharing button
        /// </summary>
        public void AddTradeSharingHandler(EventHandler<ActionTradeSharingItemEventArgs> handler) { tradeSharingItemClicked += handler; }
        public void RemoveTradeSharingHandler(EventHandler<ActionTradeSharingItemEventArgs> handler) { tradeSharingItemClicked -= handler; }

        #endregion Events

        #region Public Properties

        /// <summary>
        /// Defines the theme which is used to display the action items
        /// </summary>
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
        public string GetLabel(){return XcNstnVTHjWXZWEswJ9h.RFVVtuBrraF();}public void SetLabel(string v){XcNstnVTHjWXZWEswJ9h.MBaVtN75BrD(v);}public string GetTitle(){return OXiVtxIFbXN.aRNVtLNZYEF();}public void SetTitle(string v){OXiVtxIFbXN.ZCIVtDmU7t2(v);}
#else
        public string GetLabel(){return label;}public void SetLabel(string v){label = v;}public string GetTitle(){return title;}public void SetTitle(string v){title = v;}
#endif

        /// <summary>
        /// List which holds the config for every instrument list
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionInstListItem> InstListItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return GetInstListConfig().EmVVtKqxTaX(); }
            set { GetInstListConfig().rwlVt8HjfXb(value); }
#else
            get { return GetInstListConfig().Items; }
            set { GetInstListConfig().Items = value; }
#endif
        }

        /// <summary>
        /// List which holds the config for the tradesharing dropdown
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TradeSharingGroupedItem> TradeSharingItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return GetTradeSharingConfig().t7cVt1USLCP(); }
            set { GetTradeSharingConfig().W64Vth3W3lD(value); }
#else
            get { return GetTradeSharingConfig().Items; }
            set { GetTradeSharingConfig().Items = value; }
#endif
        }

        /// <summary>
        /// List which holds the config for the buy button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionBuySellItem> BuySellItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return GetPainterFactory().KX7VtwwBRci(); }
            set { GetPainterFactory().Sf5VtYQEvl6(value); }
#else
            get { return GetPainterFactory().Items; }
            set { GetPainterFactory().Items = value; }
#endif
        }

        /// <summary>
        /// List which holds the config for the order template button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionOrderTemplateItem> OrderTemplateItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return GetOrderTemplateConfig().SmVVthdPevT(); }
            set { GetOrderTemplateConfig().evPVtPDKAmn(value); }
#else
            get { return GetOrderTemplateConfig().GetItems(); }
            set { GetOrderTemplateConfig().SetItems(value); }
#endif
        }

        /// <summary>
        /// List which holds the config for the indicator button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionIndicatorsItem> IndicatorsItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return GetDrawingConfig().HeGVtkJUtCx(); }
            set { GetDrawingConfig().suoVtAfJO2i(value); }
#else
            get { return GetIndicatorsConfig().Items; }
            set { GetIndicatorsConfig().Items = value; }
#endif
        }

        /// <summary>
        /// List which holds the config for the drawings button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionDrawingItem> DrawingItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return CbGQCRVATIGd1V2nuWSC().n7eVAlmRWm(); }
            set { CbGQCRVATIGd1V2nuWSC().UBiVANwSq1(value); }
#else
            get { return GetDrawingConfig().GetItems(); }
            set { GetDrawingConfig().SetItems(value); }
#endif
        }

        /// <summary>
        /// List which holds the config for the price style button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionPriceStyleItem> PriceStyleItems
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            get { return GetPriceStyleConfig().OYRVACInsu(); }
            set { GetPriceStyleConfig().eKZVAVWdpG(value); }
#else
            get { return GetPriceStyleConfig().GetItems(); }
            set { GetPriceStyleConfig().SetItems(value); }
#endif
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Standard construktor
        /// </summary>
        public ActionBarControl()
        {
            // no flickering
            this.SetStyle(ControlStyles.UserPaint |
                     ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

            // Initialize all action items
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            items = new IEnumerable<ButtonItemBase>[]{GetInstListConfig().EmVVtKqxTaX().ToVtFoqZjpq(),
                                            GetTradeSharingConfig().t7cVt1USLCP().ToVtFoqZjpq(),
                                            GetPainterFactory().KX7VtwwBRci().ToVtFoqZjpq(),
                                            GetOrderTemplateConfig().SmVVthdPevT().ToVtFoqZjpq(),
                                            GetDrawingConfig().HeGVtkJUtCx().ToVtFoqZjpq(),
                                            CbGQCRVATIGd1V2nuWSC().n7eVAlmRWm().ToVtFoqZjpq(),
                                            GetPriceStyleConfig().OYRVACInsu().ToVtFoqZjpq()}.SelectMany(i => i).ToArray();
#else
            instListConfig = new ActionInstListView.ActionInstListBox(this);
            tradeSharingConfig = new TradeSharingGroups.TradeSharingGroupRenderer(this);
            buySellConfig = new ActionBuySellControls.ActionBuySellControl(this);
            orderTemplateConfig = new ActionOrderTemplateView.ActionOrderTemplateListBox(this);
            indicatorsConfig = new ActionIndicatorsView.ActionIndicatorsListBox(this);
            drawingConfig = new DrawingItemHandlers.DrawingItemHandler(this);
            priceStyleConfig = new PriceStyleOverrides.PriceStyleController(this);
            items = new ButtonItemBase[]{GetInstListConfig(),
                                            GetTradeSharingConfig(),
                                            GetPainterFactory(),
                                            GetOrderTemplateConfig(),
                                            GetIndicatorsConfig(),
                                            GetDrawingConfig(),
                                            GetPriceStyleConfig()};
#endif

            // Execute Update
            RegisterItemEvents();
        }

        #endregion Constructor

        #region Control events
        /// <summary>
        /// Double buffering
        /// </summary>
        protected override bool DoubleBuffered
        {
            // The getter always reports true and the setter ignores assignments, so double
            // buffering cannot be switched off from outside. This matches the DoubleBuffer style
            // set in the constructor.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Catches MouseDown events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // This only acts when an item is already pressed, which happens on a move with no
            // button held. A press over an empty area changes no state until the next mouse move.
            if (pressedItem != null)
            {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                GetItemAt(XcNstnVTHjWXZWEswJ9h.hy3VtgLxQkY(GetItemAt(this.PointToClient(MousePosition))));
#else
                GetItemAt(e.Location);
#endif

#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                pressedItem.ZiKVTKNdoIj();
#else
                pressedItem.OnMouseDown(ToItemPoint(pressedItem, e.Location), e.Button);
#endif
                Refresh();
            }
        }

        /// <summary>
        /// Catches MouseUp events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            // The pressed item is only handed on when the bounds of the item now under the cursor
            // differ from the bounds of the pressed item.
            if (pressedItem != null && IsItemDragged(pressedItem, PointToClient(MousePosition)))
#else
            // The pressed item gets the release where it was pressed, wherever the cursor is now.
            if (pressedItem != null)
#endif
            {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                GetItemAt(XcNstnVTHjWXZWEswJ9h.hy3VtgLxQkY(GetItemAt(this.PointToClient(MousePosition))));
#else
                GetItemAt(e.Location);
#endif

#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                WmmVtJ6FC4h(pressedItem, this.PointToScreen(GetItemBounds(pressedItem).Location));
#else
                pressedItem.OnMouseUp(ToItemPoint(pressedItem, e.Location), e.Button);
                Refresh();
#endif
            }
        }

        /// <summary>
        /// Catches MouseMove events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Runs before hit testing on every move, whether or not a button is held.
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            SIVtsFWZ8SL();
#else
            LayoutItems();
#endif

            ButtonItemBase item = GetItemAt(e.Location);

            // Hover is overwritten on every move and becomes null when the cursor is over no item.
            hoverItem = item;

            if (item != null)
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                item.e2hVTf2uNNT();
#else
                item.OnMouseMove(ToItemPoint(item, e.Location), e.Button);
#endif

            // With the left button held, a pressed item that no longer matches the item under the
            // cursor is released and cleared. Otherwise the item under the cursor becomes the
            // pressed item.
            if (e.Button == MouseButtons.Left)
            {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                if (pressedItem != null && IsItemDragged(pressedItem, PointToClient(MousePosition)))
#else
                if (pressedItem != null && IsItemDragged(pressedItem, e.Location))
#endif
                {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                    pressedItem.GOqVTTqhLmm();
#else
                    pressedItem.OnMouseLeave();
#endif
                    pressedItem = null;
                }

                else if (item != null)
                {
                    pressedItem = item;
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                    item.GOqVTTqhLmm();
#endif
                }
                else
                    pressedItem = null;
            }
            else if (e.Button == MouseButtons.None)
            {
                // With no button held, the previous pressed item gets its call first. The hovered
                // item, which may be null, then becomes the pressed item, so OnMouseDown later
                // finds it set.
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                if (pressedItem != null)
                    pressedItem.ZiKVTKNdoIj();
#else
                if (pressedItem != null && pressedItem != item)
                    pressedItem.OnMouseLeave();
#endif

                pressedItem = item;
            }

            // Refresh repaints synchronously, so every mouse move causes a full paint of all
            // items.
            Refresh();
        }

        /// <summary>
        /// Catches MouseLeave events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Passing null only hides the tooltip, and only if it has already been created. Hover
            // and pressed state are left as they are.
            SelectItem(null);
            foreach (ButtonItemBase item in items)
                item.OnMouseLeave();
            Refresh();
        }

        /// <summary>
        /// Catches Paint events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            #region Performance

            // These quality settings apply only to the Graphics of this paint pass.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            #endregion Performance

            if (items != null)
            {
                #region Draw Items

                // Painting also updates the hover state and tooltip through CanSelectItem, once
                // for each item in array order, and draws the item at its place.
                LayoutItems();
                foreach (ButtonItemBase item in items)
                {
                    CanSelectItem(item);
                    item.DrawItem(e.Graphics, e.ClipRectangle);
                }

                #endregion Draw Items

                // The base call comes after the items, so Paint subscribers draw on top of them.
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Catches Dispose events
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion Control events

        #region Methods

        /// <summary>
        /// Set Enabled-Property
        /// </summary>
        /// <param name="item"></param>
        internal void AddItem(ButtonItemBase item)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            this.rO8VtwLQPBi(item.TOUVtcJi1ae());
#else
            item.SetIsHot(false);
#endif
        }

        /// <summary>
        /// Set Visible-Property
        /// </summary>
        /// <param name="item"></param>
        internal void RemoveItem(ButtonItemBase item)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            this.QwNVtUEaxJ5(item.OQqVtBZ3W3g());
#else
            item.Bounds = GetItemBounds(item);
#endif
        }

        /// <summary>
        /// Update Tooltip-Property
        /// </summary>
        /// <param name="item"></param>
        internal void SelectItem(ButtonItemBase item)
        {
            // The tooltip is anchored at the item's left edge and the top of the control (y = 0).
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            if (item != null)
                ShowTooltip(item.S9DVtWfNqjC(), item.weUVt09c8J4(), new Point(GetItemBounds(item).X, 0), XcNstnVTHjWXZWEswJ9h.KxYVtGLLgdW(item));
#else
            if (item != null && item.ToolTipText != null)
                ShowTooltip(GetTitle(), item.ToolTipText, new Point(GetItemBounds(item).X, 0), item.GetZOrder());
#endif
            else if (toolTip != null)
                toolTip.Hide(this);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="item"></param>
        internal bool CanSelectItem(ButtonItemBase item)
        {
            this.AddItem(item);
            this.RemoveItem(item);

            System.Drawing.Point mousePosition = this.PointToClient(MousePosition);

            // Mouse position in item
            Rectangle rec = GetItemBounds(item);
            // GetItemBounds adds the offset from GetLastMouseLocation, so it is subtracted here to
            // compare in plain client coordinates.
            rec.Offset(-(int)this.GetLastMouseLocation().X, -(int)this.GetLastMouseLocation().Y);

            // The right and bottom edges are exclusive, the same rule as Rectangle.Contains.
            if (mousePosition.X >= rec.X
                && mousePosition.Y >= rec.Y
                    && mousePosition.X < (rec.X + rec.Width)
                    && mousePosition.Y < (rec.Y + rec.Height))
            {
                hoverItem = item;

                // No tooltip is shown for the item that is currently pressed.
                if (pressedItem != item)
                {
                    SelectItem(item);
                }
            }

            // The result is always true, whatever the hit test found.
            return true;
        }

        /// <summary>
        /// Return the PositionPadding-Property
        /// </summary>
        /// <returns></returns>
        internal Point GetLastMouseLocation()
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return new Point((int)XcNstnVTHjWXZWEswJ9h.l7pVAkw95H());
#else
            return positionPadding;
#endif
        }

        /// <summary>
        /// Internal timer tick
        /// </summary>
        /// <param name="state"></param>
        internal void OnDataChanged(object state)
        {
            // The tooltip is only shown again when it has already been created and an item is
            // hovered, so a tick before the first hover does nothing.
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            if (toolTip != null && hoverItem != null)
                ShowTooltip(hoverItem.S9DVtWfNqjC(), hoverItem.weUVt09c8J4(), new Point(GetItemBounds(hoverItem).X, 0), XcNstnVTHjWXZWEswJ9h.KxYVtGLLgdW(hoverItem));
#else
            if (toolTip != null && hoverItem != null && hoverItem.ToolTipText != null)
                ShowTooltip(GetTitle(), hoverItem.ToolTipText, new Point(GetItemBounds(hoverItem).X, 0), hoverItem.GetZOrder());
#endif
        }

        /// <summary>
        /// Refresh all items
        /// </summary>
        internal void ResetItems()
        {
            Refresh();
        }

        /// <summary>
        /// Update the tooltip
        /// </summary>
        /// <param name="title"></param>
        /// <param name="text"></param>
        /// <param name="location"></param>
        /// <param name="fallback"></param>
        internal void ShowTooltip(String title, object text, System.Drawing.Point location, int fallback)
        {
            // A null text is replaced by the fallback number, so the tooltip shows that number's
            // digits.
            if (text == null)
                text = fallback;

            // The tooltip is static. It is created once on first use and shared by every instance
            // of this control.
            if (toolTip == null)
                toolTip = new ToolTip();

            // The location is relative to this control, not to the screen.
            toolTip.Show(text.ToString(), this, location);
        }

        #region Config methods

        /// <summary>
        /// Returns the item tree
        /// </summary>
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
        public Owwnt3VA8nLPojNuveqD.TradeSharingGroupRenderer GetItemTree()
#else
        public TradeSharingGroups.TradeSharingGroupRenderer GetItemTree()
#endif
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return GetPriceStyleConfig().tbwVAGquD1(this.GetInstListConfig(), this.GetTradeSharingConfig(), this.GetPainterFactory(), this.GetOrderTemplateConfig());
#else
            return this.GetTradeSharingConfig();
#endif
        }

        /// <summary>
        /// Return the InstListConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionInstListView.ActionInstListBox GetInstListConfig()
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return this.GetDrawingConfig().xBnVAtbnrV();
#else
            return this.instListConfig;
#endif
        }

        /// <summary>
        /// Return the TradeSharingConfig-Variable
        /// </summary>
        /// <returns></returns>
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
        private ActionBuySellControls.ActionBuySellControl GetTradeSharingConfig()
#else
        private TradeSharingGroups.TradeSharingGroupRenderer GetTradeSharingConfig()
#endif
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return this.FSpVAr8vPOnclYbK4FRU();
#else
            return this.tradeSharingConfig;
#endif
        }

        /// <summary>
        /// Return the BuySellConfig-Variable
        /// </summary>
        /// <returns></returns>
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
        public ActionOrderTemplateView.ActionOrderTemplateListBox GetPainterFactory()
#else
        public ActionBuySellControls.ActionBuySellControl GetPainterFactory()
#endif
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return this.byuVAhU231XM2TvDoyd9();
#else
            return this.buySellConfig;
#endif
        }

        /// <summary>
        /// Return the OrderTemplateConfig-Variable
        /// </summary>
        /// <returns></returns>
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
        private ActionIndicatorsView.ActionIndicatorsListBox GetOrderTemplateConfig()
#else
        private ActionOrderTemplateView.ActionOrderTemplateListBox GetOrderTemplateConfig()
#endif
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return this.dnEVAhNyr4HHOLvkgufw();
#else
            return this.orderTemplateConfig;
        }

        /// <summary>
        /// Return the IndicatorsConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionIndicatorsView.ActionIndicatorsListBox GetIndicatorsConfig()
        {
            return this.indicatorsConfig;
#endif
        }

        /// <summary>
        /// Return the DrawingConfig-Variable
        /// </summary>
        /// <returns></returns>
        private DrawingItemHandlers.DrawingItemHandler GetDrawingConfig()
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return this.tARVAH2xsWsHOB6CAU5w();
#else
            return this.drawingConfig;
#endif
        }

        /// <summary>
        /// Return the PriceStyleConfig-Variable
        /// </summary>
        /// <returns></returns>
        private PriceStyleOverrides.PriceStyleController GetPriceStyleConfig()
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            return this.yvPVAeXwdCrHZ79HWK2Q();
#else
            return this.priceStyleConfig;
#endif
        }

        #endregion Config methods

        #region Core methods

        /// <summary>
        /// Add any new action item
        /// </summary>
        /// <param name="item"></param>
        public void AddIndicator(ActionIndicatorsItem item)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            GetDrawingConfig().smfVAGK8MRj7d3wvou1(item);
#else
            GetIndicatorsConfig().AddItem(item);
#endif
        }

        /// <summary>
        /// Add event handlers for every action item
        /// </summary>
        private void RegisterItemEvents()
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            GetInstListConfig().bnc6tIc95hehongaD1((s, e) => OnInstListItemClicked(s, e));
            GetTradeSharingConfig().bICVApK9wUuTWW87GxhH((s, e) => OnTradeSharingItemClicked(s, e));
            GetPainterFactory().N81VAHrDF9TvQ4Vlqib0((s, e) => OnBuySellItemClicked(s, e));
            GetDrawingConfig().s8bVAHdsFbrVTBurdhtr((s, e) => OnIndicatorsClicked(s, e));
            GetDrawingConfig().O1rVAvaXdEnP0n7hOjTg((s, e) => OnIndicatorsAdded(s, e));
            GetDrawingConfig().QFbVA9IjbePeAtH1Gow2((s, e) => OnIndicatorsRemoved(s, e));
            GetDrawingConfig().JxpVAhixYSMdMxRmKiU9((s, e) => OnDrawingClicked(s, e));
            GetPriceStyleConfig().l4xVA7gE10gf8fNEpDMK((s, e) => OnPriceStyleClicked(s, e));
            GetOrderTemplateConfig().hReVAlUiA9Ylt0IVXd4S((s, e) => OnOrderTemplateClicked(s, e));
#else
            GetInstListConfig().ItemSelected += (s, e) => OnInstListItemClicked(s, e);
            GetTradeSharingConfig().AddItemActivated((s, e) => OnTradeSharingItemClicked(s, e));
            GetPainterFactory().AddItemClickedHandler((s, e) => OnBuySellItemClicked(s, e));
            GetIndicatorsConfig().ItemSelected += (s, e) => OnIndicatorsClicked(s, e);
            GetIndicatorsConfig().ItemActivated += (s, e) => OnIndicatorsAdded(s, e);
            GetIndicatorsConfig().ItemChanged += (s, e) => OnIndicatorsRemoved(s, e);
            GetDrawingConfig().AddDrawingChanged((s, e) => OnDrawingClicked(s, e));
            GetPriceStyleConfig().AddStyleChanged((s, e) => OnPriceStyleClicked(s, e));
            GetOrderTemplateConfig().ItemSelected += (s, e) => OnOrderTemplateClicked(s, e);
#endif
        }

        /// <summary>
        /// Returns the item which is given by its position
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private ButtonItemBase GetItemAt(System.Drawing.Point point)
        {
            int x = 0;
            int y = 0;
            // The point is shifted by the same offset that GetItemBounds applies.
            point.Offset(this.GetLastMouseLocation().X, this.GetLastMouseLocation().Y);
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            // Because y is still 0 here, horizontal is true whenever the shifted point has a
            // non-negative Y.
            bool horizontal = point.Y >= Math.Abs(y);
#else
            // The items stand side by side (as GetItemBounds lays them out), so every point below the
            // top takes the horizontal hit test.
            bool horizontal = point.Y >= Math.Abs(y);
#endif

            foreach (var item in items)
            {
                if (item != null)
                {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                    System.Drawing.Size itemSize = XcNstnVTHjWXZWEswJ9h.x55VAhoaoGSW(item);
#else
                    System.Drawing.Size itemSize = item.GetSize();
#endif

                    // In horizontal layout items sit left to right, each starting where the
                    // previous width ends. For example, with widths 24 and 30 the second item
                    // covers x 24 to 53.
                    if (horizontal)
                    {
                        Rectangle sizeRec = new Rectangle(new Point(x, 0), itemSize);

                        if (sizeRec.Contains(point))
                        {
                            sizeRec.Offset((int)this.GetLastMouseLocation().X, (int)this.GetLastMouseLocation().Y);
                            ButtonItemBase hitItem = item;
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                            hitItem.AndVASrF5GIGJV9cD1h = new Rectangle(new Point(x, y), itemSize);
                            hitItem.AQrVAPfnz7kc8O2HZB(hitItem.AndVASrF5GIGJV9cD1h.Contains(point));
#else
                            hitItem.Bounds = new Rectangle(new Point(x, y), itemSize);
                            hitItem.SetIsHot(hitItem.Bounds.Contains(point));
#endif

                            return item;
                        }
                        else
                            x += itemSize.Width;
                    }
                    else
                    {
                        // In vertical layout items are stacked by height, with the running total y
                        // used as a negative top.
                        Rectangle sizeRec = new Rectangle(new Point(0, -y), itemSize);

                        if (sizeRec.Contains(new Point(point.X, point.Y - (int)this.GetLastMouseLocation().Y)))
                        {
                            ButtonItemBase hitItem = item;
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                            hitItem.AndVASrF5GIGJV9cD1h = new Rectangle(new Point(0, -y), itemSize);
                            hitItem.AQrVAPfnz7kc8O2HZB(hitItem.AndVASrF5GIGJV9cD1h.Contains(point));
#else
                            hitItem.Bounds = new Rectangle(new Point(0, -y), itemSize);
                            hitItem.SetIsHot(hitItem.Bounds.Contains(point));
#endif

                            return item;
                        }
                        else
                            y += itemSize.Height;
                    }
                }
            }

            // Null is returned when no item contains the point, including when every entry is
            // null.
            return null;
        }

        /// <summary>
        /// Returns the bounds of the given item
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private Rectangle GetItemBounds(ButtonItemBase target)
        {
            int x = 0;

            foreach (var item in items)
            {
                if (item != null)
                {
                    // A match is found either by reference or by Equals.
                    if ((target is ButtonItemBase && item == target) || item.Equals(target))
                    {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                        Size sizeRec = XcNstnVTHjWXZWEswJ9h.x55VAhoaoGSW(item);
#else
                        Size sizeRec = item.GetSize();
#endif
                        Rectangle r = new Rectangle(new Point(x, 0), sizeRec);
                        r.Offset((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y));
                        return r;
                    }
                    else
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
                        x += XcNstnVTHjWXZWEswJ9h.KPTVAMpQv1H(item);
#else
                        x += item.GetSize().Width;
#endif
                }
            }

            // An empty rectangle is returned when the target is not found, for example when it is
            // null.
            return new Rectangle();
        }

        /// <summary>
        /// Puts every item at its place, side by side.
        /// </summary>
        private void LayoutItems()
        {
            foreach (var item in items)
                item.Bounds = GetItemBounds(item);
        }

        /// <summary>
        /// The point in the item's own coordinates.
        /// </summary>
        private Point ToItemPoint(ButtonItemBase item, Point point)
        {
            Rectangle bounds = GetItemBounds(item);
            return new Point(point.X - bounds.X, point.Y - bounds.Y);
        }

        /// <summary>
        /// Returns whether a given action item has been dragged
        /// </summary>
        /// <param name="item"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool IsItemDragged(ButtonItemBase item, Point point)
        {
            // GetItemAt may return null, in which case cliRec is an empty rectangle. Both bounds are
            // in client coordinates.
            Rectangle cliRec = this.GetItemBounds(this.GetItemAt(point));
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            cliRec.Offset((int)this.PointToScreen(new System.Drawing.Point((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y))).X, (int)this.PointToScreen(new System.Drawing.Point((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y))).Y);
#endif
            Rectangle sourRec = this.GetItemBounds(item);
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            sourRec.Offset(this.PointToScreen(new System.Drawing.Point((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y))));
#endif

            // Any difference in position or size counts as dragged.
            return cliRec != sourRec;
        }

        #endregion Core methods

        #endregion Methods

        #region Recieves action item events

        /// <summary>
        /// Raises when the share button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTradeSharingItemClicked(object sender, ActionTradeSharingItemEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            tradeSharingItemClicked.Raise(this, e);
#else
            tradeSharingItemClicked?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when the instrumentlist button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInstListItemClicked(object sender, ActionInstListItemEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            instListItemClicked.Raise(this, e);
#else
            instListItemClicked?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when a buy button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBuySellItemClicked(object sender, ActionBuySellItemEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            buySellItemClicked.Raise(this, e);
#else
            buySellItemClicked?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsClicked(object sender, ActionIndicatorsEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            indicatorsClicked.Raise(this, e);
#else
            indicatorsClicked?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsAdded(object sender, ActionIndicatorsEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            indicatorsAdded.Raise(this, e);
#else
            indicatorsAdded?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsRemoved(object sender, ActionIndicatorsEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            indicatorsRemoved.Raise(this, e);
#else
            indicatorsRemoved?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when a drawing button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDrawingClicked(object sender, EventArgs<ActionDrawingItem> e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            drawingClicked.Raise(this, e);
#else
            drawingClicked?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when a price style button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPriceStyleClicked(object sender, EventArgs<ActionPriceStyleItem> e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            priceStyleClicked.Raise(this, e);
#else
            priceStyleClicked?.Invoke(this, e);
#endif
        }

        /// <summary>
        /// Raises when the OrderTeplate button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOrderTemplateClicked(object sender, ActionOrderTemplateEventArgs e)
        {
#if UNRESOLVED_API // the first commit's obfuscated members (and ValbeZa.Custom/CustomV) stand nowhere
            orderTemplateClicked.Raise(this, e);
#else
            orderTemplateClicked?.Invoke(this, e);
#endif
        }

        #endregion Recieves action item events
    }
}
