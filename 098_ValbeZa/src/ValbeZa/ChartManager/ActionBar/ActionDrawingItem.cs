namespace ValbeZa.ChartManager.ActionBar
{
    #region Imports
    using System;
    using ValbeZa.Plugins;
    #endregion

    /// <summary>
    /// An action bar item that carries the description of one chart drawing.
    /// </summary>
    public class ActionDrawingItem : ActionItem
    {
        #region Private Variables
        private ActionBarChartDrawingDesc drawing;
        #endregion Private Variables

        #region Public Properties
        public ActionBarChartDrawingDesc Drawing { get { return drawing; } set { drawing = value; } }
        #endregion Public Properties

        #region Public methods
        public override string ToString()
        {
            // Without a drawing the text is empty rather than throwing.
            if (Drawing == null) return String.Empty;
            // The drawing type and its preset are joined by a space, for example "TrendLine" and
            // "Thick" give "TrendLine Thick".
            return String.Format("{0} {1}", Drawing.Type, Drawing.Preset).Trim();
        }
        #endregion
    }
}
