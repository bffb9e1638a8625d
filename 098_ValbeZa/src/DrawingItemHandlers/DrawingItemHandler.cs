namespace DrawingItemHandlers
{
    #region Imports
    using ValbeZa.ChartManager;
    using ValbeZa.ChartManager.ActionBar;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using System;
    using System.Windows.Forms;
    using ActionItemControls;
    #endregion

    /// <summary>
    /// Configurization for ActionBar.cs
    /// </summary>
    internal class DrawingItemHandler : ActionItemControlBase<ActionDrawingItem>
    {
        #region Private Variables

        /// <summary>
        /// The delegate is null until a handler is added. Nothing in this class invokes it.
        /// </summary>
        private EventHandler<EventArgs<ActionDrawingItem>> drawingChanged;

        /// <summary>
        /// Add event to raise when a drawing button is clicked
        /// </summary>
        public void AddDrawingChanged(EventHandler<EventArgs<ActionDrawingItem>> handler) { drawingChanged += handler; }

        /// <summary>
        /// Remove event to raise when a drawing button is clicked
        /// </summary>
        public void RemoveDrawingChanged(EventHandler<EventArgs<ActionDrawingItem>> handler) { drawingChanged -= handler; }

        #endregion Private Variables

        public DrawingItemHandler(ActionBarControls.ActionBarControl owner)
            : base(owner)
        {
        }

        protected override void UpdateItemWrappers(ActionBarItems.ActionBarItemButton<ActionDrawingItem> item)
        {
            item.Text = item.GetItem().ToString();
        }

        protected override void OnItemClicked(ActionDrawingItem item)
        {
            drawingChanged?.Invoke(this, new EventArgs<ActionDrawingItem>(item));
        }
    }
}
