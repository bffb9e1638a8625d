using System;
using System.Collections.Generic;
using System.Drawing;

namespace DRASALIA
{
    /// <summary>
    /// The bids (doGetBids) or asks of the order book, price and volume, that the quick trader shows as its levels.
    /// </summary>
    public delegate IEnumerable<KeyValuePair<double, long>> Level2GetterDelegate(bool doGetBids);

    /// <summary>
    /// The font of a chart object's texts, as large as its box lets them be, up to the chart's size.
    /// </summary>
    internal sealed class AdaptiveFont
    {
        private readonly string _key;
        private readonly Dictionary<float, Font> _fonts = new Dictionary<float, Font>();

        public AdaptiveFont(string key)
        {
            _key = key;
        }

        /// <summary>
        /// The largest font from 9 points down to 5 in which the text fits the width.
        /// </summary>
        public Font Fit(Graphics g, string text, int width)
        {
            Font font = null;
            for (float size = 9; size >= 5; size--)
            {
                if (!_fonts.TryGetValue(size, out font))
                    _fonts[size] = font = new Font(FontFamily.GenericSansSerif, size);
                if (g.MeasureString(text, font).Width <= width)
                    break;
            }
            return font;
        }
    }

    /// <summary>
    /// The texts of the chart's editor controls.
    /// </summary>
    internal static class ControlResources
    {
        public const string LabelMinimize = "Minimize";
        public const string LabelAuto = "Auto";
    }

    /// <summary>
    /// The formats of the trader's numbers.
    /// </summary>
    internal static class FormatProvider
    {
        /// <summary>
        /// One decimal at most, the plain number else.
        /// </summary>
        public const string TraderFormat = "0.#";
    }

    /// <summary>
    /// An item of an editor's list: its text, and the value it stands for.
    /// </summary>
    public sealed class ComboBoxItemDataSource
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public partial class ChartEditorComboBox
    {
        /// <summary>
        /// Fills the list with the items, then lets the caller pick the one selected first.
        /// </summary>
        public void SetItems(IEnumerable<ComboBoxItemDataSource> items, Action<ChartEditorComboBox> selectDefault)
        {
            Items.Clear();
            foreach (var item in items)
                Items.Add(item);
            selectDefault?.Invoke(this);
        }
    }

    public partial class ChartEditorNumericUpDown
    {
        /// <summary>
        /// The instrument's best bid and ask, which the quick trader hands its quantity field.
        /// </summary>
        public double BidPrice { get; set; }
        public double AskPrice { get; set; }
    }
}
