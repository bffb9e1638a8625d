/*
 * Exposes the per-bar colours of an indicator's output series. PlotColors has one entry per
 * output, and each entry is a fresh IndicatorColors view whose indexer and Set read or write
 * element colours on that series. Nothing is cached, so views follow whatever Outputs holds when
 * they are used.
 */
using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    internal class PlotColors : IATSimpleCollection<IATColors>
    {
        private readonly IndicatorBase _indicator;

        public PlotColors(IndicatorBase indicator)
        {
            _indicator = indicator;
        }
        public int Count
        {
            get
            {
                return _indicator.Outputs.Count;
            }
        }
        public IATColors this[int index]
        {
            get
            {
                // A new view is made on every access and keeps only the indicator and index. An
                // index past Outputs.Count therefore fails only when the view is used, not here.
                return new IndicatorColors(_indicator, index);
            }
        }
    
        private class IndicatorColors : IATColors
        {
            private readonly IndicatorBase _parent;
            private readonly int _plotIndex;

            public IndicatorColors(IndicatorBase indicator, int pth)
            {
                _parent = indicator;
                _plotIndex = pth;
            }

            private DataSeries Output
            {
                get { return _parent.Outputs[_plotIndex]; }
            }

            public int Count
            {
                get
                {
                    return Output.Count;
                }
            }

            /// <summary>
            /// The colour of the plot's value barsAgo bars back; Color.Empty where none was set.
            /// </summary>
            public Color this[int index]
            {
                get
                {
                    return Output.GetElementColor(index);
                }
                set
                {
                    Output.SetElementColor(index, value);
                }
            }

            /// <summary>
            /// Does the same write as the indexer's setter.
            /// </summary>
            public void Set(int i, Color color)
            {
                Output.SetElementColor(i, color);
            }
        }
    }
}
