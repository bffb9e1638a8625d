using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Runs a scan's lexems on an instrument's bars. The lexems read as an expression: operands (series, values,
    /// indicators, scripted conditions, scans and calculations), arithmetic (* / % before + -), comparisons and
    /// crosses, then AND / OR / XOR from left to right, with brackets; each line (up to an end of line) must hold.
    /// The instrument-list lexems name the instruments the scan runs over. A value that the bars can't give (too few
    /// bars) makes its comparison fail.
    /// </summary>
    internal sealed class ScanCalculator
    {
        private readonly List<ScanLexem> _lexems;
        private readonly Func<IInstrument, ITimeFrame, IBarStore> _loadBars;
        private readonly ITimeFrame _timeFrame;
        private int _position;

        /// <param name="lexems">The scan.</param>
        /// <param name="timeFrame">The time frame of series that name none.</param>
        /// <param name="loadBars">The bars of an instrument and time frame, oldest first; null or empty when there are none.</param>
        public ScanCalculator(IEnumerable<ScanLexem> lexems, ITimeFrame timeFrame, Func<IInstrument, ITimeFrame, IBarStore> loadBars)
        {
            _lexems = lexems.ToList();
            _timeFrame = timeFrame;
            _loadBars = loadBars;
        }

        /// <summary>
        /// The instruments of the scan's instrument lists, each once.
        /// </summary>
        public IList<IInstrument> Instruments
        {
            get
            {
                var lists = _lexems.OfType<ScanLexemInstrumentList>().ToList();
                lists.ForEach(l => l.Verify());
                return lists.SelectMany(l => l.InstrumentsList).Cast<IInstrument>().Distinct().ToList();
            }
        }

        /// <summary>
        /// The instruments whose condition holds on their last bar.
        /// </summary>
        public IList<IInstrument> Scan(IEnumerable<IInstrument> instruments)
        {
            return instruments.Where(i => IsTrue(i, 0)).ToList();
        }

        /// <summary>
        /// Whether the condition holds on the instrument's bar that many bars ago.
        /// </summary>
        public bool IsTrue(IInstrument instrument, int barsAgo)
        {
            var lines = new List<List<ScanLexem>> { new List<ScanLexem>() };
            foreach (var lexem in _lexems.Where(l => !(l is ScanLexemInstrumentList)))
            {
                if (lexem is ScanLexemEol)
                    lines.Add(new List<ScanLexem>());
                else
                    lines[lines.Count - 1].Add(lexem);
            }
            lines.RemoveAll(l => l.Count == 0);
            if (lines.Count == 0)
                return false;
            var context = new Context(this, instrument);
            return lines.All(line => IsSet(Parse(line)(context, barsAgo)));
        }

        private static bool IsSet(double value)
        {
            return !double.IsNaN(value) && value != 0;
        }

        #region Parsing

        /// <summary>A value of the scanned instrument's bar so many bars ago.</summary>
        private delegate double Operand(Context context, int barsAgo);

        private List<ScanLexem> _line;

        private Operand Parse(List<ScanLexem> line)
        {
            _line = line;
            _position = 0;
            var expression = ParseLogical();
            if (_position < _line.Count)
                throw new ApplicationException("Unexpected " + _line[_position]);
            return expression;
        }

        private ScanLexem Peek()
        {
            return _position < _line.Count ? _line[_position] : null;
        }

        private Operand ParseLogical()
        {
            var left = ParseComparison();
            while (Peek() is ScanLexemCondition)
            {
                var condition = ((ScanLexemCondition)_line[_position++]).Condition;
                var l = left;
                var right = ParseComparison();
                left = (c, b) =>
                {
                    bool x = IsSet(l(c, b)), y = IsSet(right(c, b));
                    return (condition == ScanCondition.And ? x && y : condition == ScanCondition.Or ? x || y : x ^ y) ? 1 : 0;
                };
            }
            return left;
        }

        private Operand ParseComparison()
        {
            var left = ParseSum();
            var operation = Peek() as ScanLexemOperation;
            var cross = Peek() as ScanLexemCrossOperation;
            if (operation == null && cross == null)
                return left;
            _position++;
            var right = ParseSum();
            if (operation != null)
                return (c, b) => Compare(operation.Operation, left(c, b), right(c, b));
            // Crossed within the last Period bars (at least the bar itself).
            return (c, b) =>
            {
                for (int i = b; i < b + Math.Max(1, cross.Period); i++)
                {
                    double l0 = left(c, i), r0 = right(c, i), l1 = left(c, i + 1), r1 = right(c, i + 1);
                    if (cross.Operation == ScanCrossOperation.CrossAbove ? l0 > r0 && l1 <= r1 : l0 < r0 && l1 >= r1)
                        return 1;
                }
                return 0;
            };
        }

        private static double Compare(ScanOperation operation, double left, double right)
        {
            if (double.IsNaN(left) || double.IsNaN(right))
                return 0;
            switch (operation)
            {
                case ScanOperation.Great: return left > right ? 1 : 0;
                case ScanOperation.GreatEqual: return left >= right ? 1 : 0;
                case ScanOperation.Equal: return left == right ? 1 : 0;
                case ScanOperation.NotEqual: return left != right ? 1 : 0;
                case ScanOperation.Less: return left < right ? 1 : 0;
                default: return left <= right ? 1 : 0;
            }
        }

        private Operand ParseSum()
        {
            var left = ParseProduct();
            ScanLexemArifmeticOperation op;
            while ((op = Peek() as ScanLexemArifmeticOperation) != null && (op.Operation == ScanArifmeticOperation.Plus || op.Operation == ScanArifmeticOperation.Minus))
            {
                _position++;
                left = Arithmetic(op.Operation, left, ParseProduct());
            }
            return left;
        }

        private Operand ParseProduct()
        {
            var left = ParseOperand();
            ScanLexemArifmeticOperation op;
            while ((op = Peek() as ScanLexemArifmeticOperation) != null && op.Operation != ScanArifmeticOperation.Plus && op.Operation != ScanArifmeticOperation.Minus)
            {
                _position++;
                left = Arithmetic(op.Operation, left, ParseOperand());
            }
            return left;
        }

        private static Operand Arithmetic(ScanArifmeticOperation operation, Operand left, Operand right)
        {
            switch (operation)
            {
                case ScanArifmeticOperation.Plus: return (c, b) => left(c, b) + right(c, b);
                case ScanArifmeticOperation.Minus: return (c, b) => left(c, b) - right(c, b);
                case ScanArifmeticOperation.Multiple: return (c, b) => left(c, b) * right(c, b);
                case ScanArifmeticOperation.Div: return (c, b) => left(c, b) / right(c, b);
                default: return (c, b) => left(c, b) % right(c, b);
            }
        }

        private Operand ParseOperand()
        {
            var lexem = Peek();
            if (lexem == null)
                throw new ApplicationException("The condition ends too early.");
            _position++;
            lexem.Verify();
            switch (lexem)
            {
                case ScanLexemOpenBracket _:
                    var inner = ParseLogical();
                    if (!(Peek() is ScanLexemCloseBracket))
                        throw new ApplicationException("A bracket is not closed.");
                    _position++;
                    return inner;
                case ScanLexemValue value:
                    var constant = ToDouble(value.GetValue());
                    return (c, b) => constant;
                case ScanLexemSerie serie:
                    return (c, b) => c.Serie(serie, b + (serie.BarsAgo ?? 0));
                case ScanLexemCalculation calculation:
                    return Round(Inner(calculation.Lexems), calculation.RoundToTickSize);
                case ScanLexemSimpleCalculation simple:
                    var left = Inner(new List<ScanLexem> { simple.Left });
                    var result = simple.Operation == ScanArifmeticOperation.None ? left : Arithmetic(simple.Operation, left, Inner(new List<ScanLexem> { simple.Right }));
                    return Round(result, simple.RoundToTickSize);
                case ScanLexemIndicator indicator:
                    return Round((c, b) => c.Api(indicator.Indicator, indicator.Serie, b + (indicator.BarsAgo ?? 0)), indicator.RoundToTickSize);
                case ScanLexemScriptedCondition condition:
                    return (c, b) => c.Api(condition.Condition, condition.Serie, b + (condition.BarsAgo ?? 0), condition.OutsideWatchlistRequest, condition.OutsideTFRequest);
                case ScanLexemScan scan:
                    return (c, b) => c.Api(scan.Scan, null, b + (scan.BarsAgo ?? 0));
            }
            throw new ApplicationException("Unexpected " + lexem);
        }

        /// <summary>
        /// A calculation's lexems as one expression of its own.
        /// </summary>
        private Operand Inner(List<ScanLexem> lexems)
        {
            return new ScanCalculator(lexems, _timeFrame, _loadBars).Parse(lexems);
        }

        private static Operand Round(Operand operand, bool roundToTickSize)
        {
            return roundToTickSize ? (c, b) => c.RoundToTickSize(operand(c, b)) : operand;
        }

        /// <summary>
        /// Numbers as they are, booleans as 1 and 0, times as OLE dates, time spans in days, enums by value.
        /// </summary>
        private static double ToDouble(object value)
        {
            switch (value)
            {
                case null: return double.NaN;
                case bool b: return b ? 1 : 0;
                case DateTime dt: return dt.ToOADate();
                case TimeSpan ts: return ts.TotalDays;
                case string _: return double.NaN;
                case char ch: return ch;
                case Enum e: return Convert.ToDouble(e);
                default: return Convert.ToDouble(value);
            }
        }

        #endregion

        /// <summary>
        /// The scanned instrument: its bars per instrument and time frame, and the API objects computed on them.
        /// </summary>
        private sealed class Context
        {
            private readonly ScanCalculator _owner;
            private readonly IInstrument _instrument;
            private readonly Dictionary<string, IBarStore> _bars = new Dictionary<string, IBarStore>();
            private readonly Dictionary<object, ApiDataCombineBase> _apis = new Dictionary<object, ApiDataCombineBase>();

            public Context(ScanCalculator owner, IInstrument instrument)
            {
                _owner = owner;
                _instrument = instrument;
            }

            private IBarStore Bars(IInstrument instrument, ITimeFrame timeFrame)
            {
                instrument = instrument ?? _instrument;
                timeFrame = timeFrame ?? _owner._timeFrame;
                var key = instrument.Symbol + "|" + timeFrame;
                IBarStore bars;
                if (!_bars.TryGetValue(key, out bars))
                    _bars[key] = bars = _owner._loadBars(instrument, timeFrame);
                return bars;
            }

            public double RoundToTickSize(double value)
            {
                var tick = _instrument.TickSize;
                return tick > 0 ? Math.Round(value / tick) * tick : value;
            }

            public double Serie(ScanLexemSerie serie, int barsAgo)
            {
                var bars = Bars(serie.Instrument, serie.TimeFrame);
                if (bars == null || barsAgo >= bars.Count)
                    return double.NaN;
                var bar = bars[bars.Count - 1 - barsAgo];
                switch (serie.Type)
                {
                    case ScanSerieType.Open: return bar.Open;
                    case ScanSerieType.High: return bar.High;
                    case ScanSerieType.Low: return bar.Low;
                    case ScanSerieType.Volume: return bar.Volume;
                    case ScanSerieType.Median: return (bar.High + bar.Low) / 2;
                    case ScanSerieType.Typical: return (bar.High + bar.Low + bar.Close) / 3;
                    case ScanSerieType.Weighted: return (bar.High + bar.Low + 2 * bar.Close) / 4;
                    case ScanSerieType.BarTimestamp: return bar.Timestamp.ToOADate();
                    case ScanSerieType.BarTimeOfDay: return bar.Timestamp.TimeOfDay.TotalDays;
                    case ScanSerieType.BarDayOfWeek: return (double)bar.Timestamp.DayOfWeek;
                    case ScanSerieType.BarMonthOfYear: return bar.Timestamp.Month;
                    default: return bar.Close;
                }
            }

            /// <summary>
            /// An indicator's, scripted condition's or scan's value: a copy of it with the same parameters is computed
            /// once on the instrument's bars (or those of the instrument and time frame asked for), as a chart computes
            /// it. A named serie is that output of the indicator.
            /// </summary>
            public double Api(ApiDataCombineBase api, string serie, int barsAgo, IInstrument instrument = null, ITimeFrame timeFrame = null)
            {
                ApiDataCombineBase computed;
                if (!_apis.TryGetValue(api, out computed))
                {
                    var bars = Bars(instrument, timeFrame);
                    if (bars == null || bars.Count == 0)
                        return double.NaN;
                    var serializator = new TASerializator(null);
                    computed = serializator.Restore(serializator.Save(api)) as ApiDataCombineBase ?? api;
                    var multiBars = new MultiBars(null, (IApiDataCombine)null);
                    multiBars.AddBars(new Bars(bars));
                    computed.MultiBars = multiBars;
                    computed.SetUpRequirements();
                    computed.Update();
                    _apis[api] = computed;
                }
                var indicator = computed as IndicatorBase;
                ISeries<double> series = computed as ISeries<double>;
                if (!string.IsNullOrEmpty(serie))
                {
                    // The output property of that name, else the plot of that name.
                    series = computed.GetType().GetProperty(serie)?.GetValue(computed) as ISeries<double> ?? series;
                    var index = indicator == null ? -1 : indicator.OutputDescriptors.ToList().FindIndex(d => d.Name == serie);
                    if (index >= 0)
                        series = indicator.Outputs[index];
                }
                if (series == null || barsAgo >= series.Count)
                    return double.NaN;
                return series.GetByIndex(series.Count - 1 - barsAgo);
            }
        }
    }
}
