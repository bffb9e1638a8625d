using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Placing the window that hosts a control.
    /// </summary>
    public static class FormPlacementExtensions
    {
        /// <summary>
        /// Centres the window that holds the control over its owner, or over the screen it is on when it has none.
        /// </summary>
        public static void CenterForm(this Control control)
        {
            var form = control.FindForm();
            if (form == null)
                return;
            var area = form.Owner != null ? form.Owner.Bounds : Screen.FromControl(form).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
        }
    }
}
