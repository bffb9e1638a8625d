/*
 * A chart group template item for gallery groups that adds no data of its own. Clone copies it
 * through the base copy constructor, so the copy keeps this type.
 */
using System;
using System.Drawing.Design;
using ValbeZa.GuiManager.ChartGroups.TCG;
using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.GuiManager.ChartGroups.Gallery
{
    public class GalleryChartGroupTemplateItem : ChartGroupTemplateItemBase
    {
       
        #region Constructor/new()/Init
        public GalleryChartGroupTemplateItem()
            : base()
        { }

        /// <summary>
        /// Private, so copies are made only through Clone.
        /// </summary>
        private GalleryChartGroupTemplateItem(GalleryChartGroupTemplateItem source)
            : base(source)
        { }
        #endregion Init

        #region * replacements for ICloneable (Utils.CloneObject) "method"

        public override object Clone()
        {
            return new GalleryChartGroupTemplateItem(this);
        }

        #endregion

    }
}
