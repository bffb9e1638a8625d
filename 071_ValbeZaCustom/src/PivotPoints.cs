using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Pivot point and three resistance and support levels from the prior period's high, low and
    /// close (and the current open for Woodie), by the chosen formula.
    /// </summary>
    [Description("Pivot points with three resistance and support levels from the prior period.")]
    public class PivotPoints : Indicator
    {
        private DateTime _periodStart;
        private double _high;
        private double _low;
        private double _close;
        private double _priorHigh;
        private double _priorLow;
        private double _priorClose;
        private double _open;
        private bool _hasPrior;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Black, "PP"));
            Add(new OutputDescriptor(Color.Blue, "R1"));
            Add(new OutputDescriptor(Color.Blue, "R2"));
            Add(new OutputDescriptor(Color.Blue, "R3"));
            Add(new OutputDescriptor(Color.Red, "S1"));
            Add(new OutputDescriptor(Color.Red, "S2"));
            Add(new OutputDescriptor(Color.Red, "S3"));
        }

        protected override void OnCalculate()
        {
            DateTime start = GetPeriodStart(Bars.GetTime(ProcessingBarIndex));
            if (ProcessingBarIndex == 0 || start != _periodStart)
            {
                if (ProcessingBarIndex > 0)
                {
                    _priorHigh = _high;
                    _priorLow = _low;
                    _priorClose = _close;
                    _hasPrior = true;
                }
                _periodStart = start;
                _open = Open[0];
                _high = High[0];
                _low = Low[0];
            }
            _high = Math.Max(_high, High[0]);
            _low = Math.Min(_low, Low[0]);
            _close = Close[0];
            if (!_hasPrior)
            {
                return;
            }

            double h = _priorHigh, l = _priorLow, c = _priorClose, range = h - l;
            double pp, r1, r2, r3, s1, s2, s3;
            switch (Mode)
            {
                case PivotPointsMode.Woodie:
                    pp = (h + l + 2 * _open) / 4;
                    r1 = 2 * pp - l; s1 = 2 * pp - h;
                    r2 = pp + range; s2 = pp - range;
                    r3 = h + 2 * (pp - l); s3 = l - 2 * (h - pp);
                    break;
                case PivotPointsMode.Camarilla:
                    pp = (h + l + c) / 3;
                    r1 = c + range * 1.1 / 12; s1 = c - range * 1.1 / 12;
                    r2 = c + range * 1.1 / 6; s2 = c - range * 1.1 / 6;
                    r3 = c + range * 1.1 / 4; s3 = c - range * 1.1 / 4;
                    break;
                case PivotPointsMode.Fibonacci:
                    pp = (h + l + c) / 3;
                    r1 = pp + 0.382 * range; s1 = pp - 0.382 * range;
                    r2 = pp + 0.618 * range; s2 = pp - 0.618 * range;
                    r3 = pp + range; s3 = pp - range;
                    break;
                default:
                    // Classic and Floor share the floor-trader formulas.
                    pp = (h + l + c) / 3;
                    r1 = 2 * pp - l; s1 = 2 * pp - h;
                    r2 = pp + range; s2 = pp - range;
                    r3 = h + 2 * (pp - l); s3 = l - 2 * (h - pp);
                    break;
            }
            Outputs[0].Set(pp);
            Outputs[1].Set(r1);
            Outputs[2].Set(r2);
            Outputs[3].Set(r3);
            Outputs[4].Set(s1);
            Outputs[5].Set(s2);
            Outputs[6].Set(s3);
        }

        private DateTime GetPeriodStart(DateTime time)
        {
            switch (Range)
            {
                case PivotPointsRange.Week:
                    return time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7));
                case PivotPointsRange.Month:
                    return new DateTime(time.Year, time.Month, 1);
                case PivotPointsRange.Quarter:
                    return new DateTime(time.Year, (time.Month - 1) / 3 * 3 + 1, 1);
                case PivotPointsRange.Year:
                    return new DateTime(time.Year, 1, 1);
                default:
                    return time.Date;
            }
        }

        [InputParameter]
        [Description("Formula of the pivot levels")]
        public PivotPointsMode Mode { get; set; }

        [InputParameter]
        [Description("Period whose high, low and close give the levels")]
        public PivotPointsRange Range { get; set; }
    }
}
