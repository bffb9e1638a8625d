/*
 * Template item for rectangle drawings, adding nothing to StandardDrawingTemplateItem beyond its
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
    public class RectangleTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer needs this to create the object before it sets the properties.
        /// </summary>
        public RectangleTemplateItem( )
        {
        }

        public RectangleTemplateItem( ChartRectangle rectangle ) : base(rectangle)
        {
        }

        #endregion
    }
}
