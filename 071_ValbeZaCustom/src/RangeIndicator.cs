using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("Highlight bar if it is the narrowest.")]
    public class RangeIndicator : Indicator
    {
        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }
        /// <summary>
        /// Hidden from the settings grid. Reading WR7 or NR7 always yields null.
        /// </summary>
        [Browsable(false)]
        public DataSeries WR7
        {
            get { return null; }
        }
        [Browsable(false)]
        public DataSeries NR7
        {
            get { return null; }
        }
        [Description("Period")]
        [InputParameter]
        public int Period { get; set; }
    }
}
