using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Sizing and placing of forms and panels.
    /// </summary>
    public static class FormUtils
    {
        /// <summary>
        /// The height a control needs to show all its child controls.
        /// </summary>
        public static int GetPreferredHeight(Control control)
        {
            return control.Controls.Cast<Control>()
                .Select(child => child.Bottom + child.Margin.Bottom)
                .DefaultIfEmpty(control.Height)
                .Max() + control.Padding.Bottom;
        }

        /// <summary>
        /// Shows the form modally with its top-left corner at the mouse pointer, kept inside the
        /// screen the pointer is on.
        /// </summary>
        public static DialogResult ShowDialogAtMousePosition(this Form form)
        {
            var mouse = Cursor.Position;
            var area = Screen.FromPoint(mouse).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(
                System.Math.Max(area.Left, System.Math.Min(mouse.X, area.Right - form.Width)),
                System.Math.Max(area.Top, System.Math.Min(mouse.Y, area.Bottom - form.Height)));
            return form.ShowDialog();
        }
    }
}
