/*
 * A template item for list chart groups. It adds a watch template and the main splitter position
 * to the base, in pixels for older data and as a ratio. Clone goes through the private copy
 * constructor, which clones the watch template and copies both splitter values.
 */
using ValbeZa.API;
using ValbeZa.GuiManager.ChartGroups.TCG;
using Nevron.UI.Command;
using Nevron.UI.WinForm.Controls;
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.ChartGroups.LCG
{
    public class ListChartGroupTemplateItem : ChartGroupTemplateItemBase
    {
        #region Properties
        public TemplateItem WatchTemplate { get; set; }

        /// <summary>
        /// The distance of the default splitter in pixels.
        /// </summary>
        [XmlAttribute]
        [Obsolete("only for backward compatibility")]
        public int MainSplitterDistanse { get; set; }

        /// <summary>
        /// The distance of the splitter as ratio
        /// </summary>
        [XmlAttribute]
        public double MainSplitterDistanseRatio { get; set; }
        #endregion Properties

        #region Contructor/new()/Init
        public ListChartGroupTemplateItem()
            : base()
        { }

        private ListChartGroupTemplateItem(ListChartGroupTemplateItem source)
            : base(source)
        {
            // A source without a watch template leaves the copy's WatchTemplate null, and so does
            // a Clone result that is not a TemplateItem.
            WatchTemplate = source.WatchTemplate?.Clone() as TemplateItem;
#pragma warning disable 618
            MainSplitterDistanse = source.MainSplitterDistanse;
#pragma warning restore 618
            MainSplitterDistanseRatio = source.MainSplitterDistanseRatio;
        }
        #endregion Init
        #region * replacements for ICloneabel (Utils.CloneObject) "method"

        public override object Clone()
        {
            return new ListChartGroupTemplateItem(this);
        }

        #endregion
    }
}
