/*
 * Template item for speed-lines drawings; it holds no state beyond what
 * StandardDrawingTemplateItem provides.
 */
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

    [ Serializable ]
    public class SpeedLinesTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        public SpeedLinesTemplateItem( )
        {
        }

        /// <summary>
        /// Hands the speed lines to the StandardDrawingTemplateItem constructor; this class
        /// captures nothing itself.
        /// </summary>
        public SpeedLinesTemplateItem( ChartSpeedLines speedlines ) : base(speedlines)
        {
        }

        #endregion
    }
}
