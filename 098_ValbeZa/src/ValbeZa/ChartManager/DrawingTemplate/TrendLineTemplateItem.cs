/*
 * Template item for trend-line drawings; both constructors defer entirely to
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
    public class TrendLineTemplateItem : StandardDrawingTemplateItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer uses this parameterless constructor when it reads a template back.
        /// </summary>
        public TrendLineTemplateItem( )
        {
        }

        public TrendLineTemplateItem( ChartTrendLine trendline ) : base(trendline)
        {
        }

        #endregion
    }
}
