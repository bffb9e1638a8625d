/*
 * Template item for arrow-line drawings, adding nothing to StandardDrawingTemplateItem beyond its
 * typed constructors.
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
    public class ArrowLineTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        public ArrowLineTemplateItem( )
        {
        }

        /// <summary>
        /// Hands the arrow line to the StandardDrawingTemplateItem constructor; this class captures
        /// nothing of its own.
        /// </summary>
        public ArrowLineTemplateItem( ChartArrowLine arrowline ) : base(arrowline)
        {
        }

        #endregion
    }
}
