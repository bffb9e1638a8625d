namespace ValbeZa.ChartManager.DrawingTemplate
{
    #region using directives

    using System;
    using System.Drawing.Drawing2D;
    using DRASALIA;
    using DRASALIA.Tags;
    using Plugins;
    using UserSettings;
    
    #endregion

    /// <summary>
    /// Template for arcs, with the standard drawing settings and nothing more.
    /// </summary>
    [ Serializable ]
    public class ArcTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        public ArcTemplateItem( )
        {
        }

        /// <summary>
        /// The arc is not read, so the template stays at its defaults.
        /// </summary>
        public ArcTemplateItem( ChartArc arc )
        {
        }

        #endregion
    }
}
