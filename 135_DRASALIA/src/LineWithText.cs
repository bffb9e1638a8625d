/*
 * Holds a drawing line together with its label rectangle and a flag for doubled spacing.
 */
using System.Drawing;

namespace DRASALIA
{
    public class LineWithText
    {
        private DrawingLine _line;
        private RectangleF _textRectangle;
        private bool _shouldDoubleWdth;

        public DrawingLine Line
        {
            get => _line;
            set => _line = value;
        }

        public RectangleF TextRectangle
        {
            get => _textRectangle;
            set => _textRectangle = value;
        }

        public bool ShouldDoubleWdth
        {
            // An empty rectangle also reads as true, so an unplaced label is spaced wide.
            get => _shouldDoubleWdth || TextRectangle.IsEmpty;
            set => _shouldDoubleWdth = value;
        }
    }
}
