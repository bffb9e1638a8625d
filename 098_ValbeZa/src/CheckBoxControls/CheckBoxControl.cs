/*
 * Wraps one NCheckBox that fills the control and relays its CheckedChanged event to handlers
 * registered through AddCheckedChanged. Both constructors call InitializeComponent first, because
 * GetChecked and SetChecked read the inner box directly. The second constructor also sets
 * visibility and stores a DisplayStyle that only GetDisplayStyle hands back.
 */
#region using

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using DRASALIA;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using static DRASALIA.ChartElliottWave;
#endregion

namespace CheckBoxControls
{
    internal partial class CheckBoxControl : UserControl
    {
        /// <summary>
        /// Multicast delegate of subscribers; it is null while none are attached.
        /// </summary>
        private EventHandler checkedChanged;
        private IContainer components;
        private NCheckBox checkBox;
        private DisplayStyle displayStyle;

        #region Constructor
        /// <summary>
        /// public constructor
        /// </summary>
        public CheckBoxControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// public constructor
        /// </summary>
        public CheckBoxControl(bool isVisible, DisplayStyle style)
        {
            InitializeComponent();
            Visible = isVisible;
            // The parameterless constructor leaves this at the enum's default value.
            displayStyle = style;
        }
        #endregion

        #region EventHandlers
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Re-raises with this control as sender but the inner event args, so handlers see the
            // wrapper rather than the NCheckBox; nothing is invoked when no one has subscribed.
            checkedChanged?.Invoke(this, e);
        }

        #endregion

        #region getting setting

        public void AddCheckedChanged(EventHandler handler)
        {
            checkedChanged += handler;
        }

        public void RemoveCheckedChanged(EventHandler handler)
        {
            checkedChanged -= handler;
        }

        public bool GetChecked()
        {
            return checkBox.Checked;
        }

        public void SetChecked(bool value)
        {
            checkBox.Checked = value;
        }

        public DisplayStyle GetDisplayStyle()
        {
            return displayStyle;
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            checkBox = new NCheckBox { Dock = DockStyle.Fill };
            checkBox.CheckedChanged += OnCheckBoxCheckedChanged;
            Controls.Add(checkBox);
        }

    }
}
