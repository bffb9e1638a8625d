/*
 * Draws a watermark text over a list box while the watermark is enabled and the list has no items.
 * Item presence is read through a reflection accessor on the _itemCollection field. Repaints are
 * requested when the control is created, when the font changes and when the watermark is switched
 * on or off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Helper.Reflection;

namespace ValbeZa.Controls
{
    public class WatermarkedListBox : AlroniaListBox
    {
        #region Member Variables

        private bool _watermarkEnabled;
        private Color _watermarkColor = SystemColors.ControlDark;
        private string _watermarkText;

        #endregion

        #region Notables

        /// <summary>
        /// A null accessor result makes the lifted comparison false, so the list counts as empty
        /// and the watermark can show.
        /// </summary>
        public bool ItemsExists => ExpressionsExt.AccessorFor(this, "_itemCollection")?.Count > 0;

        public bool ItemsNotExists => !ItemsExists;

        #endregion

        #region Designer Visible Memberes

        [DefaultValue(false)]
        [CategoryWatermark]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool WatermarkEnabled
        {
            get => _watermarkEnabled;
            set
            {
                // Repaints only on a real change. WatermarkColor and WatermarkText do not repaint,
                // so their changes appear on the next paint.
                var tempChanged = value != _watermarkEnabled;
                _watermarkEnabled = value;

                if (tempChanged)
                    Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "ControlDark")]
        [CategoryWatermark]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color WatermarkColor
        {
            get => _watermarkColor;
            set => _watermarkColor = value;
        }

        [CategoryWatermark]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [DefaultValue("")]
        public string WatermarkText
        {
            get => _watermarkText;
            set => _watermarkText = value;
        }

        #endregion

        #region Event Handlers and such

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Requests a first paint once the control is created, so an empty list shows its
            // watermark.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            // The watermark is drawn before base.OnPaint. It starts 3 pixels in from the top left,
            // stays on one line and is cut at a word with an ellipsis when it is too wide.
            if (WatermarkEnabled && ItemsNotExists)
                using (var sf = new StringFormat(StringFormatFlags.NoWrap))
                {
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    sf.Trimming = StringTrimming.EllipsisWord;
                    using (SolidBrush brush = new SolidBrush(WatermarkColor))
                        args.Graphics.DrawString(WatermarkText, Font, brush, new Rectangle(3, 3, Size.Width - 3, Size.Height - 3), sf);
                }

            base.OnPaint(args);
        }

        private void InvalidateSafe(bool isItemsExists)
        {
            if (isItemsExists == ItemsExists)
                Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // Invalidated so the watermark is redrawn with the new font.
            Invalidate();
            base.OnFontChanged(e);
        }

        #endregion
    }
}
