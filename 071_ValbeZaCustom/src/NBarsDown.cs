using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Returns 1 if &lt;n&gt; consecutive bars are down, else 0. Down means, as chosen: the close is
    /// below the open, the bar makes a lower high, the bar makes a lower low.
    /// </summary>
    [Description("Returns 1 if <n> of consecutive bars are down, else the return value is 0. Following possibilities 1)the close is below the open 2)the bars makes a lower high 3) the bars makes a lower low.")]
    public class NBarsDown : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(Color.Crimson, "Trigger"));
        }

        protected override void OnCalculate()
        {
            if (ProcessingBarIndex < BarCount)
            {
                OutSeries.Set(0);
                return;
            }
            bool isDown = true;
            for (int barsAgo = 0; barsAgo < BarCount && isDown; barsAgo++)
            {
                isDown = (!BarDown || Close[barsAgo] < Open[barsAgo])
                    && (!LowerHigh || High[barsAgo] < High[barsAgo + 1])
                    && (!LowerLow || Low[barsAgo] < Low[barsAgo + 1]);
            }
            OutSeries.Set(isDown ? 1 : 0);
        }

        [InputParameter]
        [Description("Count of historical bars")]
        public int BarCount { get; set; }

        [InputParameter]
        [Description("Close to be lower than the open for all bars.")]
        public bool BarDown { get; set; }

        [InputParameter]
        [Description("High to be lower than the high of the former bars.")]
        public bool LowerHigh { get; set; }

        [InputParameter]
        [Description("Low to be lower than the low of the former bars.")]
        public bool LowerLow { get; set; }
    }
}
