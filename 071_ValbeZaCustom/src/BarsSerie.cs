using System.ComponentModel;
using System;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
    [Description("Displays Bars's serie (Open or Hight or Low or Close, etc) of some Instrument/TimeFrame in the Chart (it works like SMA(Serie, 1))")]
    public partial class BarsSerie : Indicator
    {
        #region Private Methods

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
            // copy the output into our main output
            if (this.Data != null)
            {
                // Bid and Ask are read by bar index. Any other name is looked up through
                // GetValueByName, so it must match a series name the data source knows.
                if (this.SerieToDisplay == "Bid")
                    this.Outputs[0].Set(this.Data.GetBid(this.Data.CurrentBar));
                else
                    if (this.SerieToDisplay == "Ask")
                        this.Outputs[0].Set(this.Data.GetAsk(this.Data.CurrentBar));
                    else
                        this.Outputs[0].Set(this.Data.GetValueByName(this.SerieToDisplay));
            }
            // Set on every bar: a line that is not shown in the price scale.
            Display = IndicatorDisplay.Line;
            ShowInPriceScale = false;
        }
        #endregion
    }
}

#region ValbeZa Object Initiation [WARNING - this code is customly created. do not modify this code else it will cause ValbeZa to crash when loading the UserCode]
namespace ValbeZa.Custom
{
    public partial class BarsSerie
    {
        #region Skeleton
        public BarsSerie()
        {

        }
        #endregion
    }
}

#endregion
