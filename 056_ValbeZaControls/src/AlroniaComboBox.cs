using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The application's combo box, built on the Nevron combo box.
    /// </summary>
    public class AlroniaComboBox : NComboBox
    {
        /// <summary>
        /// Text can be typed in; false limits the choice to the listed items.
        /// </summary>
        [DefaultValue(true)]
        public bool Editable
        {
            get { return this.DropDownStyle != ComboBoxStyle.DropDownList; }
            set { this.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        /// <summary>
        /// The drop-down list widens to its widest item when it opens.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoAdjustDropDownWidth { get; set; }

        /// <summary>
        /// Selects the listed item of that text when there is one, else only sets the text.
        /// </summary>
        public void SetTextAndTrySelectExistingItem(string text)
        {
            var index = this.FindStringExact(text);
            if (index >= 0)
                this.SelectedIndex = index;
            else
                this.Text = text;
        }

        protected override void OnDropDown()
        {
            if (this.AutoAdjustDropDownWidth)
            {
                int width = base.Items.Cast<object>()
                    .Select(item => TextRenderer.MeasureText(this.GetItemText(item), this.Font).Width)
                    .DefaultIfEmpty(0)
                    .Max() + SystemInformation.VerticalScrollBarWidth;
                this.DropDownWidth = Math.Max(this.Width, width);
            }

            base.OnDropDown();
        }
    }
}
