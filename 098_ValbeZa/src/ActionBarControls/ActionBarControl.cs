namespace ActionBarControls
{
    #region Imports
    using ValbeZa.ChartManager.ActionBar;
    using ValbeZa.Custom;
    using ValbeZa.CustomV;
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

        /// <summary>
        /// Each delegate stays null until a handler is added through its Add method and returns to
        /// null when the last handler is removed. The matching On... method further down passes it
        /// to Raise with this control as the sender.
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
        public string GetLabel(){return XcNstnVTHjWXZWEswJ9h.RFVVtuBrraF();}public void SetLabel(string v){XcNstnVTHjWXZWEswJ9h.MBaVtN75BrD(v);}public string GetTitle(){return OXiVtxIFbXN.aRNVtLNZYEF();}public void SetTitle(string v){OXiVtxIFbXN.ZCIVtDmU7t2(v);}

        /// <summary>
        /// List which holds the config for every instrument list
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionInstListItem> InstListItems
        {
            get { return GetInstListConfig().EmVVtKqxTaX(); }
            set { GetInstListConfig().rwlVt8HjfXb(value); }
        }

        /// <summary>
        /// List which holds the config for the tradesharing dropdown
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TradeSharingGroupedItem> TradeSharingItems
        {
            get { return GetTradeSharingConfig().t7cVt1USLCP(); }
            set { GetTradeSharingConfig().W64Vth3W3lD(value); }
        }

        /// <summary>
        /// List which holds the config for the buy button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionBuySellItem> BuySellItems
        {
            get { return GetPainterFactory().KX7VtwwBRci(); }
            set { GetPainterFactory().Sf5VtYQEvl6(value); }
        }

        /// <summary>
        /// List which holds the config for the order template button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionOrderTemplateItem> OrderTemplateItems
        {
            get { return GetOrderTemplateConfig().SmVVthdPevT(); }
            set { GetOrderTemplateConfig().evPVtPDKAmn(value); }
        }

        /// <summary>
        /// List which holds the config for the indicator button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionIndicatorsItem> IndicatorsItems
        {
            get { return GetDrawingConfig().HeGVtkJUtCx(); }
            set { GetDrawingConfig().suoVtAfJO2i(value); }
        }

        /// <summary>
        /// List which holds the config for the drawings button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionDrawingItem> DrawingItems
        {
            get { return CbGQCRVATIGd1V2nuWSC().n7eVAlmRWm(); }
            set { CbGQCRVATIGd1V2nuWSC().UBiVANwSq1(value); }
        }

        /// <summary>
        /// List which holds the config for the price style button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionPriceStyleItem> PriceStyleItems
        {
            get { return GetPriceStyleConfig().OYRVACInsu(); }
            set { GetPriceStyleConfig().eKZVAVWdpG(value); }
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
            items = new IEnumerable<ButtonItemBase>[]{GetInstListConfig().EmVVtKqxTaX().ToVtFoqZjpq(),
                                            GetTradeSharingConfig().t7cVt1USLCP().ToVtFoqZjpq(),
                                            GetPainterFactory().KX7VtwwBRci().ToVtFoqZjpq(),
                                            GetOrderTemplateConfig().SmVVthdPevT().ToVtFoqZjpq(),
                                            GetDrawingConfig().HeGVtkJUtCx().ToVtFoqZjpq(),
                                            CbGQCRVATIGd1V2nuWSC().n7eVAlmRWm().ToVtFoqZjpq(),
                                            GetPriceStyleConfig().OYRVACInsu().ToVtFoqZjpq()}.SelectMany(i => i).ToArray();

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
                GetItemAt(XcNstnVTHjWXZWEswJ9h.hy3VtgLxQkY(GetItemAt(this.PointToClient(MousePosition))));

                pressedItem.ZiKVTKNdoIj();
                Refresh();
            }
        }

        /// <summary>
        /// Catches MouseUp events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The pressed item is only handed on when the bounds of the item now under the cursor
            // differ from the bounds of the pressed item.
            if (pressedItem != null && IsItemDragged(pressedItem, PointToClient(MousePosition)))
            {
                GetItemAt(XcNstnVTHjWXZWEswJ9h.hy3VtgLxQkY(GetItemAt(this.PointToClient(MousePosition))));

                WmmVtJ6FC4h(pressedItem, this.PointToScreen(GetItemBounds(pressedItem).Location));
            }
        }

        /// <summary>
        /// Catches MouseMove events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Runs before hit testing on every move, whether or not a button is held.
            SIVtsFWZ8SL();

            ButtonItemBase item = GetItemAt(e.Location);

            // Hover is overwritten on every move and becomes null when the cursor is over no item.
            hoverItem = item;

            if (item != null)
                item.e2hVTf2uNNT();

            // With the left button held, a pressed item that no longer matches the item under the
            // cursor is released and cleared. Otherwise the item under the cursor becomes the
            // pressed item.
            if (e.Button == MouseButtons.Left)
            {
                if (pressedItem != null && IsItemDragged(pressedItem, PointToClient(MousePosition)))
                {
                    pressedItem.GOqVTTqhLmm();
                    pressedItem = null;
                }

                else if (item != null)
                {
                    pressedItem = item;
                    item.GOqVTTqhLmm();
                }
                else
                    pressedItem = null;
            }
            else if (e.Button == MouseButtons.None)
            {
                // With no button held, the previous pressed item gets its call first. The hovered
                // item, which may be null, then becomes the pressed item, so OnMouseDown later
                // finds it set.
                if (pressedItem != null)
                    pressedItem.ZiKVTKNdoIj();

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
                // for each item in array order.
                foreach (ButtonItemBase item in items)
                    CanSelectItem(item);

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
            this.rO8VtwLQPBi(item.TOUVtcJi1ae());
        }

        /// <summary>
        /// Set Visible-Property
        /// </summary>
        /// <param name="item"></param>
        internal void RemoveItem(ButtonItemBase item)
        {
            this.QwNVtUEaxJ5(item.OQqVtBZ3W3g());
        }

        /// <summary>
        /// Update Tooltip-Property
        /// </summary>
        /// <param name="item"></param>
        internal void SelectItem(ButtonItemBase item)
        {
            // The tooltip is anchored at the item's left edge and the top of the control (y = 0).
            if (item != null)
                ShowTooltip(item.S9DVtWfNqjC(), item.weUVt09c8J4(), new Point(GetItemBounds(item).X, 0), XcNstnVTHjWXZWEswJ9h.KxYVtGLLgdW(item));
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
            return new Point((int)XcNstnVTHjWXZWEswJ9h.l7pVAkw95H());
        }

        /// <summary>
        /// Internal timer tick
        /// </summary>
        /// <param name="state"></param>
        internal void OnDataChanged(object state)
        {
            // The tooltip is only shown again when it has already been created and an item is
            // hovered, so a tick before the first hover does nothing.
            if (toolTip != null && hoverItem != null)
                ShowTooltip(hoverItem.S9DVtWfNqjC(), hoverItem.weUVt09c8J4(), new Point(GetItemBounds(hoverItem).X, 0), XcNstnVTHjWXZWEswJ9h.KxYVtGLLgdW(hoverItem));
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
        public Owwnt3VA8nLPojNuveqD.TradeSharingGroupRenderer GetItemTree()
        {
            return GetPriceStyleConfig().tbwVAGquD1(this.GetInstListConfig(), this.GetTradeSharingConfig(), this.GetPainterFactory(), this.GetOrderTemplateConfig());
        }

        /// <summary>
        /// Return the InstListConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionInstListView.ActionInstListBox GetInstListConfig()
        {
            return this.GetDrawingConfig().xBnVAtbnrV();
        }

        /// <summary>
        /// Return the TradeSharingConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionBuySellControls.ActionBuySellControl GetTradeSharingConfig()
        {
            return this.FSpVAr8vPOnclYbK4FRU();
        }

        /// <summary>
        /// Return the BuySellConfig-Variable
        /// </summary>
        /// <returns></returns>
        public ActionOrderTemplateView.ActionOrderTemplateListBox GetPainterFactory()
        {
            return this.byuVAhU231XM2TvDoyd9();
        }

        /// <summary>
        /// Return the OrderTemplateConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionIndicatorsView.ActionIndicatorsListBox GetOrderTemplateConfig()
        {
            return this.dnEVAhNyr4HHOLvkgufw();
        }

        /// <summary>
        /// Return the DrawingConfig-Variable
        /// </summary>
        /// <returns></returns>
        private DrawingItemHandlers.DrawingItemHandler GetDrawingConfig()
        {
            return this.tARVAH2xsWsHOB6CAU5w();
        }

        /// <summary>
        /// Return the PriceStyleConfig-Variable
        /// </summary>
        /// <returns></returns>
        private PriceStyleOverrides.PriceStyleController GetPriceStyleConfig()
        {
            return this.yvPVAeXwdCrHZ79HWK2Q();
        }

        #endregion Config methods

        #region Core methods

        /// <summary>
        /// Add any new action item
        /// </summary>
        /// <param name="item"></param>
        public void AddIndicator(ActionIndicatorsItem item)
        {
            GetDrawingConfig().smfVAGK8MRj7d3wvou1(item);
        }

        /// <summary>
        /// Add event handlers for every action item
        /// </summary>
        private void RegisterItemEvents()
        {
            GetInstListConfig().bnc6tIc95hehongaD1((s, e) => OnInstListItemClicked(s, e));
            GetTradeSharingConfig().bICVApK9wUuTWW87GxhH((s, e) => OnTradeSharingItemClicked(s, e));
            GetPainterFactory().N81VAHrDF9TvQ4Vlqib0((s, e) => OnBuySellItemClicked(s, e));
            GetDrawingConfig().s8bVAHdsFbrVTBurdhtr((s, e) => OnIndicatorsClicked(s, e));
            GetDrawingConfig().O1rVAvaXdEnP0n7hOjTg((s, e) => OnIndicatorsAdded(s, e));
            GetDrawingConfig().QFbVA9IjbePeAtH1Gow2((s, e) => OnIndicatorsRemoved(s, e));
            GetDrawingConfig().JxpVAhixYSMdMxRmKiU9((s, e) => OnDrawingClicked(s, e));
            GetPriceStyleConfig().l4xVA7gE10gf8fNEpDMK((s, e) => OnPriceStyleClicked(s, e));
            GetOrderTemplateConfig().hReVAlUiA9Ylt0IVXd4S((s, e) => OnOrderTemplateClicked(s, e));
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
            // Because y is still 0 here, horizontal is true only when the shifted point has a
            // negative Y.
            bool horizontal = point.Y < Math.Abs(y);

            foreach (var item in items)
            {
                if (item != null)
                {
                    System.Drawing.Size itemSize = XcNstnVTHjWXZWEswJ9h.x55VAhoaoGSW(item);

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
                            hitItem.AndVASrF5GIGJV9cD1h = new Rectangle(new Point(x, y), itemSize);
                            hitItem.AQrVAPfnz7kc8O2HZB(hitItem.AndVASrF5GIGJV9cD1h.Contains(point));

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
                            hitItem.AndVASrF5GIGJV9cD1h = new Rectangle(new Point(0, -y), itemSize);
                            hitItem.AQrVAPfnz7kc8O2HZB(hitItem.AndVASrF5GIGJV9cD1h.Contains(point));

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
                        Size sizeRec = XcNstnVTHjWXZWEswJ9h.x55VAhoaoGSW(item);
                        Rectangle r = new Rectangle(new Point(x, 0), sizeRec);
                        r.Offset((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y));
                        return r;
                    }
                    else
                        x += XcNstnVTHjWXZWEswJ9h.KPTVAMpQv1H(item);
                }
            }

            // An empty rectangle is returned when the target is not found, for example when it is
            // null.
            return new Rectangle();
        }

        /// <summary>
        /// Returns whether a given action item has been dragged
        /// </summary>
        /// <param name="item"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool IsItemDragged(ButtonItemBase item, Point point)
        {
            // GetItemAt may return null, in which case cliRec starts as an empty rectangle before
            // the screen offset is added.
            Rectangle cliRec = this.GetItemBounds(this.GetItemAt(point));
            cliRec.Offset((int)this.PointToScreen(new System.Drawing.Point((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y))).X, (int)this.PointToScreen(new System.Drawing.Point((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y))).Y);
            Rectangle sourRec = this.GetItemBounds(item);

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
            tradeSharingItemClicked.Raise(this, e);
        }

        /// <summary>
        /// Raises when the instrumentlist button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInstListItemClicked(object sender, ActionInstListItemEventArgs e)
        {
            instListItemClicked.Raise(this, e);
        }

        /// <summary>
        /// Raises when a buy button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBuySellItemClicked(object sender, ActionBuySellItemEventArgs e)
        {
            buySellItemClicked.Raise(this, e);
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsClicked(object sender, ActionIndicatorsEventArgs e)
        {
            indicatorsClicked.Raise(this, e);
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsAdded(object sender, ActionIndicatorsEventArgs e)
        {
            indicatorsAdded.Raise(this, e);
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsRemoved(object sender, ActionIndicatorsEventArgs e)
        {
            indicatorsRemoved.Raise(this, e);
        }

        /// <summary>
        /// Raises when a drawing button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDrawingClicked(object sender, EventArgs<ActionDrawingItem> e)
        {
            drawingClicked.Raise(this, e);
        }

        /// <summary>
        /// Raises when a price style button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPriceStyleClicked(object sender, EventArgs<ActionPriceStyleItem> e)
        {
            priceStyleClicked.Raise(this, e);
        }

        /// <summary>
        /// Raises when the OrderTeplate button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOrderTemplateClicked(object sender, ActionOrderTemplateEventArgs e)
        {
            orderTemplateClicked.Raise(this, e);
        }

        #endregion Recieves action item events
    }
}
