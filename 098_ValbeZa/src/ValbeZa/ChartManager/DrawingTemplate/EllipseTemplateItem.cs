/*
 * Template item for ellipse drawings; it holds no state beyond what StandardDrawingTemplateItem
 * provides.
 */
namespace ValbeZa.ChartManager.DrawingTemplate
{
    #region using directives

    using System;
    using System.Drawing.Drawing2D;
    using DRASALIA;
    using DRASALIA.Tags;
    using UserSettings;
    using Plugins;
    
    #endregion

    [ Serializable ]
    public class EllipseTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer uses this parameterless constructor to create the object before it fills
        /// the properties.
        /// </summary>
        public EllipseTemplateItem( )
        {
        }

        public EllipseTemplateItem( ChartEllipse ellipse ) : base(ellipse)
        {
        }

        #endregion
    }
}
