/*
 * Template item for diamond drawings; both constructors defer entirely to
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
    public class DiamondTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer uses this empty constructor when it reads a template back.
        /// </summary>
        public DiamondTemplateItem( )
        {
        }

        public DiamondTemplateItem( ChartDiamond diamond ) : base(diamond)
        {
        }

        #endregion
    }
}
