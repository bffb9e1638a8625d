namespace ActionBarControls
{
    #region Imports
    using ValbeZa.ChartManager.ActionBar;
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
        public string GetLabel(){return label;}public void SetLabel(string v){label = v;}public string GetTitle(){return title;}public void SetTitle(string v){title = v;}

        /// <summary>
        /// List which holds the config for every instrument list
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionInstListItem> InstListItems
        {
            get { return GetInstListConfig().Items; }
            set { GetInstListConfig().Items = value; }
        }

        /// <summary>
        /// List which holds the config for the tradesharing dropdown
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TradeSharingGroupedItem> TradeSharingItems
        {
            get { return GetTradeSharingConfig().Items; }
            set { GetTradeSharingConfig().Items = value; }
        }

        /// <summary>
        /// List which holds the config for the buy button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionBuySellItem> BuySellItems
        {
            get { return GetPainterFactory().Items; }
            set { GetPainterFactory().Items = value; }
        }

        /// <summary>
        /// List which holds the config for the order template button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionOrderTemplateItem> OrderTemplateItems
        {
            get { return GetOrderTemplateConfig().GetItems(); }
            set { GetOrderTemplateConfig().SetItems(value); }
        }

        /// <summary>
        /// List which holds the config for the indicator button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionIndicatorsItem> IndicatorsItems
        {
            get { return GetIndicatorsConfig().Items; }
            set { GetIndicatorsConfig().Items = value; }
        }

        /// <summary>
        /// List which holds the config for the drawings button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionDrawingItem> DrawingItems
        {
            get { return GetDrawingConfig().GetItems(); }
            set { GetDrawingConfig().SetItems(value); }
        }

        /// <summary>
        /// List which holds the config for the price style button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ActionPriceStyleItem> PriceStyleItems
        {
            get { return GetPriceStyleConfig().GetItems(); }
            set { GetPriceStyleConfig().SetItems(value); }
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
                GetItemAt(e.Location);

                pressedItem.OnMouseDown(ToItemPoint(pressedItem, e.Location), e.Button);
                Refresh();
            }
        }

        /// <summary>
        /// Catches MouseUp events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The pressed item gets the release where it was pressed, wherever the cursor is now.
            if (pressedItem != null)
            {
                GetItemAt(e.Location);

                pressedItem.OnMouseUp(ToItemPoint(pressedItem, e.Location), e.Button);
                Refresh();
            }
        }

        /// <summary>
        /// Catches MouseMove events
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Runs before hit testing on every move, whether or not a button is held.
            LayoutItems();

            ButtonItemBase item = GetItemAt(e.Location);

            // Hover is overwritten on every move and becomes null when the cursor is over no item.
            hoverItem = item;

            if (item != null)
                item.OnMouseMove(ToItemPoint(item, e.Location), e.Button);

            // With the left button held, a pressed item that no longer matches the item under the
            // cursor is released and cleared. Otherwise the item under the cursor becomes the
            // pressed item.
            if (e.Button == MouseButtons.Left)
            {
                if (pressedItem != null && IsItemDragged(pressedItem, e.Location))
                {
                    pressedItem.OnMouseLeave();
                    pressedItem = null;
                }

                else if (item != null)
                {
                    pressedItem = item;
                }
                else
                    pressedItem = null;
            }
            else if (e.Button == MouseButtons.None)
            {
                // With no button held, the previous pressed item gets its call first. The hovered
                // item, which may be null, then becomes the pressed item, so OnMouseDown later
                // finds it set.
                if (pressedItem != null && pressedItem != item)
                    pressedItem.OnMouseLeave();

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
            item.SetIsHot(false);
        }

        /// <summary>
        /// Set Visible-Property
        /// </summary>
        /// <param name="item"></param>
        internal void RemoveItem(ButtonItemBase item)
        {
            item.Bounds = GetItemBounds(item);
        }

        /// <summary>
        /// Update Tooltip-Property
        /// </summary>
        /// <param name="item"></param>
        internal void SelectItem(ButtonItemBase item)
        {
            // The tooltip is anchored at the item's left edge and the top of the control (y = 0).
            if (item != null && item.ToolTipText != null)
                ShowTooltip(GetTitle(), item.ToolTipText, new Point(GetItemBounds(item).X, 0), item.GetZOrder());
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
            return positionPadding;
        }

        /// <summary>
        /// Internal timer tick
        /// </summary>
        /// <param name="state"></param>
        internal void OnDataChanged(object state)
        {
            // The tooltip is only shown again when it has already been created and an item is
            // hovered, so a tick before the first hover does nothing.
            if (toolTip != null && hoverItem != null && hoverItem.ToolTipText != null)
                ShowTooltip(GetTitle(), hoverItem.ToolTipText, new Point(GetItemBounds(hoverItem).X, 0), hoverItem.GetZOrder());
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
        public TradeSharingGroups.TradeSharingGroupRenderer GetItemTree()
        {
            return this.GetTradeSharingConfig();
        }

        /// <summary>
        /// Return the InstListConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionInstListView.ActionInstListBox GetInstListConfig()
        {
            return this.instListConfig;
        }

        /// <summary>
        /// Return the TradeSharingConfig-Variable
        /// </summary>
        /// <returns></returns>
        private TradeSharingGroups.TradeSharingGroupRenderer GetTradeSharingConfig()
        {
            return this.tradeSharingConfig;
        }

        /// <summary>
        /// Return the BuySellConfig-Variable
        /// </summary>
        /// <returns></returns>
        public ActionBuySellControls.ActionBuySellControl GetPainterFactory()
        {
            return this.buySellConfig;
        }

        /// <summary>
        /// Return the OrderTemplateConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionOrderTemplateView.ActionOrderTemplateListBox GetOrderTemplateConfig()
        {
            return this.orderTemplateConfig;
        }

        /// <summary>
        /// Return the IndicatorsConfig-Variable
        /// </summary>
        /// <returns></returns>
        private ActionIndicatorsView.ActionIndicatorsListBox GetIndicatorsConfig()
        {
            return this.indicatorsConfig;
        }

        /// <summary>
        /// Return the DrawingConfig-Variable
        /// </summary>
        /// <returns></returns>
        private DrawingItemHandlers.DrawingItemHandler GetDrawingConfig()
        {
            return this.drawingConfig;
        }

        /// <summary>
        /// Return the PriceStyleConfig-Variable
        /// </summary>
        /// <returns></returns>
        private PriceStyleOverrides.PriceStyleController GetPriceStyleConfig()
        {
            return this.priceStyleConfig;
        }

        #endregion Config methods

        #region Core methods

        /// <summary>
        /// Add any new action item
        /// </summary>
        /// <param name="item"></param>
        public void AddIndicator(ActionIndicatorsItem item)
        {
            GetIndicatorsConfig().AddItem(item);
        }

        /// <summary>
        /// Add event handlers for every action item
        /// </summary>
        private void RegisterItemEvents()
        {
            GetInstListConfig().ItemSelected += (s, e) => OnInstListItemClicked(s, e);
            GetTradeSharingConfig().AddItemActivated((s, e) => OnTradeSharingItemClicked(s, e));
            GetPainterFactory().AddItemClickedHandler((s, e) => OnBuySellItemClicked(s, e));
            GetIndicatorsConfig().ItemSelected += (s, e) => OnIndicatorsClicked(s, e);
            GetIndicatorsConfig().ItemActivated += (s, e) => OnIndicatorsAdded(s, e);
            GetIndicatorsConfig().ItemChanged += (s, e) => OnIndicatorsRemoved(s, e);
            GetDrawingConfig().AddDrawingChanged((s, e) => OnDrawingClicked(s, e));
            GetPriceStyleConfig().AddStyleChanged((s, e) => OnPriceStyleClicked(s, e));
            GetOrderTemplateConfig().ItemSelected += (s, e) => OnOrderTemplateClicked(s, e);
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
            // The items stand side by side (as GetItemBounds lays them out), so every point below the
            // top takes the horizontal hit test.
            bool horizontal = point.Y >= Math.Abs(y);

            foreach (var item in items)
            {
                if (item != null)
                {
                    System.Drawing.Size itemSize = item.GetSize();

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
                            hitItem.Bounds = new Rectangle(new Point(x, y), itemSize);
                            hitItem.SetIsHot(hitItem.Bounds.Contains(point));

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
                            hitItem.Bounds = new Rectangle(new Point(0, -y), itemSize);
                            hitItem.SetIsHot(hitItem.Bounds.Contains(point));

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
                        Size sizeRec = item.GetSize();
                        Rectangle r = new Rectangle(new Point(x, 0), sizeRec);
                        r.Offset((int)(this.GetLastMouseLocation().X), (int)(this.GetLastMouseLocation().Y));
                        return r;
                    }
                    else
                        x += item.GetSize().Width;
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
            tradeSharingItemClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when the instrumentlist button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInstListItemClicked(object sender, ActionInstListItemEventArgs e)
        {
            instListItemClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when a buy button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBuySellItemClicked(object sender, ActionBuySellItemEventArgs e)
        {
            buySellItemClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsClicked(object sender, ActionIndicatorsEventArgs e)
        {
            indicatorsClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsAdded(object sender, ActionIndicatorsEventArgs e)
        {
            indicatorsAdded?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when a indicators button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIndicatorsRemoved(object sender, ActionIndicatorsEventArgs e)
        {
            indicatorsRemoved?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when a drawing button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDrawingClicked(object sender, EventArgs<ActionDrawingItem> e)
        {
            drawingClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when a price style button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPriceStyleClicked(object sender, EventArgs<ActionPriceStyleItem> e)
        {
            priceStyleClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raises when the OrderTeplate button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOrderTemplateClicked(object sender, ActionOrderTemplateEventArgs e)
        {
            orderTemplateClicked?.Invoke(this, e);
        }

        #endregion Recieves action item events
    }
}
