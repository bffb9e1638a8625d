using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// The play/pause button column of the record manager: a cell whose value is true shows the
    /// pause glyph (the recording is replaying), otherwise the play glyph.
    /// </summary>
    internal sealed class DataGridViewPlayPauseColumn : DataGridViewImageColumn
    {
        public DataGridViewPlayPauseColumn()
        {
            CellTemplate = new DataGridViewPlayPauseCell();
            ValueType = typeof(bool);
        }

        public string PlayToolTipText { get; set; }

        public string PauseToolTipText { get; set; }

        private sealed class DataGridViewPlayPauseCell : DataGridViewImageCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return value is Image ? value : ReplayGlyphs.Draw(value is bool && (bool)value ? ReplayGlyph.Pause : ReplayGlyph.Play, ReadOnly);
            }
        }
    }

    /// <summary>
    /// The stop button column of the record manager; a row may put another image in its cell (the
    /// clear image of a recording without usable data).
    /// </summary>
    internal sealed class DataGridViewStopColumn : DataGridViewImageColumn
    {
        public DataGridViewStopColumn()
        {
            CellTemplate = new DataGridViewStopCell();
        }

        public string StopToolTipText
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        /// <summary>A cell without an image of its own shows the stop glyph.</summary>
        private sealed class DataGridViewStopCell : DataGridViewImageCell
        {
            private static readonly Image StopGlyph = ReplayGlyphs.Draw(ReplayGlyph.Stop, false);

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return value is Image ? value : StopGlyph;
            }
        }
    }

    internal enum ReplayGlyph
    {
        Play,
        Pause,
        Stop
    }

    /// <summary>
    /// The 16x16 glyphs of the replay buttons, greyed when the button can't be used.
    /// </summary>
    internal static class ReplayGlyphs
    {
        public static Image Draw(ReplayGlyph glyph, bool disabled)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(disabled ? Color.Gray : glyph == ReplayGlyph.Play ? Color.Green : Color.DarkRed))
            {
                switch (glyph)
                {
                    case ReplayGlyph.Play:
                        g.FillPolygon(brush, new[] { new Point(4, 2), new Point(13, 8), new Point(4, 14) });
                        break;
                    case ReplayGlyph.Pause:
                        g.FillRectangle(brush, 3, 2, 4, 12);
                        g.FillRectangle(brush, 9, 2, 4, 12);
                        break;
                    default:
                        g.FillRectangle(brush, 3, 3, 10, 10);
                        break;
                }
            }
            return bitmap;
        }
    }
}
