using System.Drawing;

namespace ValbeZa.UserInterface.Common
{
    /// <summary>
    /// The colours and fonts the screener's grids paint with: the system's window colours.
    /// </summary>
    internal sealed class ColorSchema
    {
        public static ColorSchema Current { get; } = new ColorSchema();

        public GridColors DataGridView { get; } = new GridColors();
    }

    internal sealed class GridColors
    {
        public ElementStyle Cell { get; } = ElementStyle.Of(SystemColors.Window, SystemColors.WindowText);

        public ElementStyle HeaderCell { get; } = ElementStyle.Of(SystemColors.Control, SystemColors.ControlText);

        public EditGridColors EditDataGridView { get; } = new EditGridColors();
    }

    internal sealed class EditGridColors
    {
        public ElementStyle Row { get; } = ElementStyle.Of(SystemColors.Window, SystemColors.WindowText);
    }

    /// <summary>
    /// A painted element: its pen and font, its background, and the text drawn on it (SelectedFont).
    /// </summary>
    internal sealed class ElementStyle
    {
        public Pen Pen { get; private set; }

        public Font Font { get; private set; }

        public ElementStyle Background { get; private set; }

        public ElementStyle SelectedFont { get; private set; }

        public static ElementStyle Of(Color background, Color text)
        {
            var textStyle = new ElementStyle { Pen = new Pen(text), Font = SystemFonts.DefaultFont };
            var backStyle = new ElementStyle { Pen = new Pen(background), Font = textStyle.Font, SelectedFont = textStyle };
            return new ElementStyle { Pen = textStyle.Pen, Font = textStyle.Font, Background = backStyle, SelectedFont = textStyle };
        }
    }
}
