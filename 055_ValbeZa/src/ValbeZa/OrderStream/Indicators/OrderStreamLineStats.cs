/*
 * Writes per-bar order-stream statistics into indicator outputs and can paint volume-weighted
 * level boxes on the price panel. OnCalculate refreshes plot colours, then SetBarOutputs walks the
 * series bars from the chart's first visible time onward. It passes each bar to
 * SetBarStatisticsValue with a bars-ago offset. That method computes one value per configured
 * statistic, writes it to the output at its level's position in AllowedLevels, and fills extra
 * colouring outputs for Delta, DeltaShift and Volume. OnPaint reads the same series directly and
 * draws only on the price panel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.UserCode;
using ValbeZa.Plugins;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Control;
using Font = System.Drawing.Font;

namespace ValbeZa.OrderStream.Indicators
{
    [Description("OrderStream line stats indicator")]
    public class OrderStreamLineStats : OrderStreamStatisticsIndicatorBase
    {
        /// <summary>
        /// Output positions follow this list's order, since SetBarStatisticsValue uses a level's
        /// index here as its output index; reordering the list moves values between outputs.
        /// </summary>
        static readonly List<StatLevel> _availableLevels = new List<StatLevel>
        {
            StatLevel.BuyVolume,
            StatLevel.Delta,
            StatLevel.DeltaShift,
            StatLevel.SellVolume,
            StatLevel.Volume
        };

        bool _showLineName;

        protected override IEnumerable<StatLevel> AllowedLevels => _availableLevels;

        public OrderStreamLineStats()
        {
            PriceLine = false;
            PriceOnly = false;
            DrawInChart = false;
        }

        protected override void OnInit()
        {
            InitOrderStream();
        }

        internal override void OnHistoryLoaded(object s, EventArgs e)
        {
            base.OnHistoryLoaded(s, e);
        }

        protected override void OnCalculate()
        {
            // OnPaint reads PlotColors for its bar cut-off ratio, so painting uses the colours
            // captured at the latest calculation.
            PlotColors = Plots.Select(x => x.Color).ToArray();
            PlotStyles = Plots.Select(x => x.Style).ToArray();

            // Every output except HiddenSeries is coloured gray on a time-based frame and red on
            // any other.
            OutputDescriptors.Where(x => x.Name != "HiddenSeries").ForEach(x => { x.PlotColor = _isTimeBasedTimeFrame ? Color.Gray : Color.Red; });

            SetBarOutputs(Bars[0].Time);
        }

        protected void SetBarOutputs(DateTime time)
        {
            // Without a chart control nothing is written, because the visible range comes from it.
            if (ChartControl == null)
                return;

            var chartVisibleStart = ChartControl.FirstVisibleBarTime;
            // barVisibleAgo counts the series bars at or after the first visible time. Those bars
            // are then taken newest first while in range, reversed to oldest first, and numbered
            // so that the oldest gets barVisibleAgo − 1 and the newest 0; three visible bars get
            // 2, 1 and 0.
            var barVisibleAgo = _barSeries.GetBars().Count(x => x.Time >= chartVisibleStart);
            var barAgo = 0;

            _barSeries.GetBars()
                .OrderByDescending(x => x.Time).TakeWhile(x => x.Time >= chartVisibleStart).Reverse()
                .ForEach(bar =>
            {
                SetBarStatisticsValue(bar, barVisibleAgo - barAgo - 1);
                ++barAgo;
            });
        }

        protected virtual void SetBarStatisticsValue(OrderStreamBar bar, int barsAgo = 0)
        {
            // values is filled in the same order as list, so values[list.IndexOf(p)] later finds
            // the value computed for entry p.
            var values = new List<long>();

            // Both running totals start at zero on each call. DeltaShift is therefore +1 when ask
            // exceeds bid and the bar closes at its high, −1 in the mirror case, and otherwise 0.
            // AggregatedDelta equals this bar's delta unless that level is listed more than once.
            var aggregatedShift = 0;
            long aggregatedDelta = 0;

            // only obtain statistics level required
            bool levelOK(StatisticLevelParams x) => Statistics.Values.Where(p =>
            {
                var level = p.Value;

                if (level == null)
                    return false;

                return true;
            }).ToList().Distinct().Select(p => p.Level).Contains(x.Level);

            // An entry is kept when any entry with a non-null Value has the same Level, so
            // duplicates of a level all pass once any one of them is set.
            var list = Statistics.Values.Where(levelOK).ToList();

            foreach (var p in list)
            {
                switch (p.Value.Level)
                {
                    case StatLevel.BuyVolume:
                        {
                            values.Add(bar.Bar.Ask);
                            break;
                        }
                    case StatLevel.Delta:
                        {
                            var delta = bar.Bar.Ask - bar.Bar.Bid;

                            values.Add(delta);
                            break;
                        }
                    case StatLevel.DeltaShift:
                        {
                            if ((bar.Bar.Ask > bar.Bar.Bid)
                                && bar.Bar.High == bar.Bar.Close)
                                aggregatedShift++;

                            if ((bar.Bar.Bid > bar.Bar.Ask)
                                && bar.Bar.Low == bar.Bar.Close)
                                aggregatedShift--;

                            values.Add(aggregatedShift);

                            break;
                        }
                    case StatLevel.AggregatedDelta:
                        {
                            aggregatedDelta += bar.Bar.Ask - bar.Bar.Bid;

                            values.Add(aggregatedDelta);
                            break;
                        }
                    case StatLevel.SellVolume:
                        {
                            values.Add(bar.Bar.Bid);
                            break;
                        }
                    case StatLevel.Volume:
                        {
                            values.Add(bar.Bar.Volume);
                            break;
                        }
                }
            }

            // Enumeration starts at the first entry with a Value, and nothing is written when none
            // has one. The TakeWhile bound, an index below twice the count, holds for every entry,
            // so all later entries are visited.
            var firstNotEmptyIndex = list.FirstOrDefault(x => x.Value != null);
            list.SkipWhile(z => !ReferenceEquals(firstNotEmptyIndex, z)).TakeWhile(z => list.IndexOf(z) < list.Count * 2).ForEach((_long, i) =>
            {
                var level = _long.Value?.Level;

                if (level == null)
                    return;

                // The level's own output (outputs are added one per allowed level, in their order).
                var index = AllowedLevels.ToList().IndexOf(level.Value);

                int length;

                // values holds one item per listed statistic whose level matched the switch above;
                // an empty list means none did.
                if (values.Count == 0)
                    return;

                //PLOTTING
                SetOutput(index, values[list.IndexOf(_long)], barsAgo);

                // COLORING
                switch (_long.Value.Level)
                {
                    case StatLevel.DeltaShift:
                    case StatLevel.Delta:
                        var delta = bar.Bar.Ask - bar.Bar.Bid;

                        // In PriceOnly mode no outputs are coloured. The bar is only flagged once
                        // a Delta or DeltaShift entry sees a positive delta, and this code never
                        // clears the flag.
                        if (PriceOnly)
                            bar.IsDeltaOverHigh = bar.IsDeltaOverHigh || delta > 0;
                        else
                        {
                            // Outputs beyond one per allowed level serve as colouring outputs, and
                            // length is their count. A non-negative delta fills index to index +
                            // length − 1, and a negative one fills from 2·length + index. With 5
                            // levels and 9 descriptors, length is 4, and Delta at index 1 writes
                            // outputs 1–4 or 9–12.
                            length = OutputDescriptors.Count - AllowedLevels.Count();

                            for (var outputIndex = index; outputIndex < index + length; ++outputIndex)
                            {
                                if (delta >= 0)
                                    SetValue(outputIndex, delta, barsAgo);
                                else
                                    SetValue(length * 2 + outputIndex, delta, barsAgo);
                            }
                        }
                        break;
                    case StatLevel.Volume:
                        // Volume copies its own value into the same run of colouring outputs
                        // whatever the delta's sign.
                        length = OutputDescriptors.Count - AllowedLevels.Count();
                        for (var outputIndex = index; outputIndex < index + length; ++outputIndex)
                            SetValue(outputIndex, values[list.IndexOf(_long)], barsAgo);
                        break;
                }
            });
        }

        protected virtual void SetOutput(int index, long volume, int barsAgo = 0)
        {
            // The value is written to output index once per descriptor named HiddenSeries: with
            // none nothing is written, and with several the same value is written repeatedly.
            OutputDescriptors.Where(x => x.Name == "HiddenSeries").ForEach(x => SetValue(index, volume, barsAgo));
        }

        protected override void OnDispose()
        {
            // The SkipWhile and TakeWhile bounds let every descriptor through, so each
            // descriptor's position i is used to reset every bar of Outputs[i].
            OutputDescriptors.SkipWhile(_output => OutputDescriptors.IndexOf(_output) < 0)
                .TakeWhile(_output => OutputDescriptors.IndexOf(_output) < OutputDescriptors.Count).ForEach((x, i) => Enumerable.Range(0, Outputs[i].Count).ForEach(barsAgo => Outputs[i].Reset(barsAgo)));
        }

        public override void OnPaint(Graphics g, Rectangle bounds, double min, double max, bool isPricePanel)
        {
            if(isPricePanel)
            {
                // The largest per-bar sum of CountAsk plus CountBid over distinct volume levels,
                // used to scale widths and colour strength; DefaultIfEmpty makes it 0 when the
                // series has no chart bars.
                var largestAmount = _barSeries.GetBars(ChartControl).Select(y => 
                {
                    var gbj = y.Volumes.Values.Distinct().Sum(z => z.CountAsk + z.CountBid);
                    
                    return gbj;
                
                }).DefaultIfEmpty().Max();

                g.SmoothingMode = SmoothingMode.HighQuality;

                // Bars overlapping the horizontal bounds are kept, and unlike the cell indicator
                // no minimum bar width applies.
                _barSeries.GetBars(ChartControl).Where(w => w.Bar.X < bounds.Right && w.Bar.EndX > bounds.Left)
                
                    .TakeWhile(z => {
                        
                        // Bars are drawn in order only while their level total divided by this
                        // ratio stays at 15 or below; the first bar that fails stops the rest. With no
                        // opaque plot colour the ratio is 0 and every bar is drawn.
                        var ratio = Convert.ToDouble(PlotColors.Where(x => x.A > 200).Sum(v => v.A) / 255.0);
                        return ratio <= 0 || (Convert.ToDouble(z.Volumes.Values.Distinct().Sum(x => x.CountBid + x.CountAsk)) / ratio <= 15f);
                    })
   
                    .ForEach((barItemElement) => { int height;

                        // A level is drawn only when its price's Y lies strictly inside the
                        // panel's vertical bounds.
                        barItemElement.Volumes.Values.Distinct()
                    
                            .Where(x => ChartControl.ChartPanel.GetYByValue((double)x.Price) > bounds.Top && ChartControl.ChartPanel.GetYByValue((double)x.Price) < bounds.Bottom).ForEach(data =>
                     
                            {

                                height = (int)ChartControl.ChartPanel.GetYByValue((double)data.Price);

                                // Width is proportional to the bar's ask plus bid against the
                                // largest amount, up to about 128 pixels; the height is one level's.
                                var rectangle = new Rectangle(Convert.ToInt32(barItemElement.Bar.X), height,
                                                (int)(Math.Max(1f, barItemElement.Bar.Ask + barItemElement.Bar.Bid) / Convert.ToDouble(largestAmount) * 128),
                                                height - (int)ChartControl.ChartPanel.GetYByValue((double)data.Price + Instrument.TickSize * Math.Max(1, QuotesPerLevel)));

                                // The outline is one pixel wider on each side and two pixels
                                // taller than the fill.
                                var widerecny = new Rectangle(rectangle.X - 1, rectangle.Y, rectangle.Width + 2, rectangle.Height + 2);
        
                                bool isPriceLocated(StatisticLevelParams x) => x.Location == LocationType.Price;
        
                                // The fill and outline are drawn once for each leading non-null
                                // statistic whose Level is DeltaShift, and only while some
                                // statistic is placed at Price. The first entry with another level
                                // stops this, so the box may not be drawn at all.
                                Statistics.Values.SkipWhile(x => x == null).TakeWhile(x => x.Level == StatLevel.DeltaShift
                             
                                    && Statistics.Values.Any(isPriceLocated)).ForEach(x => 
                                    {
                                       var b = data.CountAsk > 0 ? S.BuyStatisticsColor : S.SellStatisticsColor;
                                       // Colour strength is the level's ask plus bid over
                                       // largestAmount, with a floor of 0.1; 30 against 200 gives
                                       // 0.15. The buy colour is chosen whenever the level has any
                                       // ask count.
                                       var col = MixColor(b, Math.Max(.1, ((double)data.CountAsk + (double)data.CountBid) / (double)largestAmount));

                                        using (var brush = new SolidBrush(col))
                                            g.FillRectangle(brush, rectangle);
                                        using (var pen = new Pen(S.BarColor))
                                            g.DrawRectangle(pen, widerecny);
                             });
                     });
                });
            }
            else
                return;
        }

        [XmlIgnore]
        [InputParameter()]
        [Description("Show dataseries name")]
        public bool ShowLineName
        {
            get { return _showLineName; }
            set { _showLineName = value; }
        }
    }
}
