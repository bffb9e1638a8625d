/*
 * Text-box cell for notification grids. Once per type, it prepares a property found by reflection,
 * a theme style and a compiled regex that matches angle-bracket tags. Its paint and mouse
 * overrides have empty bodies. GetPaintContext builds a Nevron paint context from the shared
 * style.
 */
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.TrayNotifications
{
    internal sealed class NotificattionDataGridViewCell : DataGridViewTextBoxCell
    {
        private static readonly PropertyInfo nthmDevice;
        private static NThemeStyle style;
        private static readonly Regex TRegex;
        private NTextShape textShape;

        static NotificattionDataGridViewCell()
        {
            // The null-conditional leaves nthmDevice null when the type cannot be loaded or has no
            // such property.
            nthmDevice = Type.GetType("Nevron.UI.l1l1I1IIl, Nevron.Presentation")?.GetProperty("Device");
            style = GetStyle();
            // The lazy quantifier matches the shortest tag, so "<i>a</i>" yields two separate
            // matches rather than one spanning both tags.
            TRegex = new Regex("<.+?>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            NUIManager.GlobalPaletteChange += delegate { };
        }

        private static NThemeStyle GetStyle() => null;

        protected override void OnMouseEnter(int rowIndex)
        {
        }

        protected override void OnMouseLeave(int rowIndex)
        {
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
        }

        private static string Clean(object cellContent) => null;

        private NTextShape GetTextShape(string text) => null;

        /// <summary>
        /// The context uses the style's TaskDialog colour scheme, the Blue schema, a scale of 1.0
        /// and anti-aliased text.
        /// </summary>
        private NPaintContext GetPaintContext(
            Graphics graphics,
            NRectangle srcRect,
            NRectangle dstRect) => 
            NPaintContext.Create(graphics, srcRect, dstRect, style.TaskDialog.ColorScheme, NUISchema.Blue, 1.0, null,
                TextRenderingHint.AntiAlias, false, true, true, true, true, null);

        public NotificattionDataGridViewCell()
        {
        }
    }
}
