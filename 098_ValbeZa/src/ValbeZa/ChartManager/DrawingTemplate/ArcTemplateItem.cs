/*
 * Template item for arc drawings; it adds no state and takes everything from
 * StandardDrawingTemplateItem.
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
    public class ArcTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer needs this to create the object before it sets the properties.
        /// </summary>
        public ArcTemplateItem( )
        {
        }

        public ArcTemplateItem( ChartArc arc ) : base(arc)
        {
        }

        #endregion
    }
}
