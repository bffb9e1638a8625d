using System.ComponentModel;
using System.Drawing;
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
            Add(new OutputDescriptor(Color.Orange, OutputSerieDrawStyle.Line, "Serie"));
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
            OutputDescriptors[0].OutputSerieDrawStyle = OutputSerieDrawStyle.Line;
            IsShowPriceMarkers = false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The series shown: Open, High, Low, Close, Median, Typical, Weighted, Volume, Bid or Ask.
        /// </summary>
        [InputParameter]
        [Description("The bars' serie to display: Open, High, Low, Close, Median, Typical, Weighted, Volume, Bid or Ask")]
        public string SerieToDisplay { get; set; } = "Close";

        /// <summary>
        /// The bars the serie is read from.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public BarsData Data
        {
            get { return this.Bars == null ? null : new BarsData(this); }
        }

        #endregion

        /// <summary>
        /// Reads a bars' serie by name at the bar being processed.
        /// </summary>
        public sealed class BarsData
        {
            private readonly BarsSerie owner;

            public BarsData(BarsSerie owner)
            {
                this.owner = owner;
            }

            public int CurrentBar
            {
                get { return owner.ProcessingBarIndex; }
            }

            /// <summary>
            /// The instrument's last bid; bars keep no bid, so it is the same for every bar.
            /// </summary>
            public double GetBid(int index)
            {
                Level1Quote quote = owner.Core == null ? null : owner.Core.RealtimeManager.GetLastQuote(owner.Bars.Instrument);
                return quote == null ? double.NaN : quote.BidPrice;
            }

            /// <summary>
            /// The instrument's last ask; bars keep no ask, so it is the same for every bar.
            /// </summary>
            public double GetAsk(int index)
            {
                Level1Quote quote = owner.Core == null ? null : owner.Core.RealtimeManager.GetLastQuote(owner.Bars.Instrument);
                return quote == null ? double.NaN : quote.AskPrice;
            }

            public double GetValueByName(string name)
            {
                IBars bars = owner.Bars;
                int index = CurrentBar;
                double high = bars.GetHigh(index), low = bars.GetLow(index), close = bars.GetClose(index);
                switch (name)
                {
                    case "Open": return bars.GetOpen(index);
                    case "High": return high;
                    case "Low": return low;
                    case "Median": return (high + low) / 2;
                    case "Typical": return (high + low + close) / 3;
                    case "Weighted": return (high + low + 2 * close) / 4;
                    case "Volume": return bars.GetVolume(index);
                    default: return close;
                }
            }
        }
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
