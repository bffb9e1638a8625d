/*
 * Template item for ray drawings; all template state and behaviour come from
 * StandardDrawingTemplateItem.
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
    public class RayTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer uses this empty constructor when it reads a template back.
        /// </summary>
        public RayTemplateItem( )
        {
        }

        public RayTemplateItem( ChartRay ray ) : base(ray)
        {
        }

        #endregion
    }
}
