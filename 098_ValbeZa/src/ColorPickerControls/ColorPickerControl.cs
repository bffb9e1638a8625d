#region using

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using DRASALIA;
using ValbeZa.Controls;
using ValbeZa.Plugins;

#endregion

namespace ColorPickerControls
{
    /// <summary>
    /// Edits one brush's colour through a colour button beside a numeric field.
    /// </summary>
    internal class ColorPickerControl : UserControl
    {
        private EventHandler colorChanged;
        private SolidBrush brush;
        /// <summary>
        /// Flag meant to keep value-changed handlers quiet while the controls are filled from code.
        /// </summary>
        private bool isUpdating;
        private IContainer components;
        private AlroniaColorButton colorButton;
        private NNumericUpDown numericUpDown;
        private Label label;
        private TableLayoutPanel tableLayoutPanel;

        #region Constructor
        /// <summary>
        /// public constructor
        /// </summary>
        public ColorPickerControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// public constructor
        /// </summary>
        /// <param name="a_pen">Brush to manage</param>
        public ColorPickerControl(SolidBrush a_pen)
        {
            InitializeComponent();
            // Keeps a reference to the caller's brush rather than a copy, so changes to it are
            // shared with the caller.
            brush = a_pen;
        }
        #endregion

        #region GetSet

        public void AddColorChanged(EventHandler handler)
        {
        }

        public void RemoveColorChanged(EventHandler handler)
        {
        }

        /// <summary>
        /// get the edited brush
        /// </summary>
        public SolidBrush GetBrush()
        {
            // Returns the same instance the caller supplied, or null when the parameterless
            // constructor was used.
            return brush;
        }

        /// <summary>
        /// set the edited brush
        /// </summary>
        /// <param name="a_pen">The Gui brush</param>
        private void SetBrush(SolidBrush a_pen)
        {
        }


        /// <summary>
        /// set the edited brush
        /// </summary>
        /// <param name="a_pen">The Gui brush</param>
        public void ApplyBrush(SolidBrush a_pen)
        {
        }

        #endregion//of get.set

        #region Event Handlers
        private void OnColorSelected(object sender, EventArgs e)
        {
        }

        private void OnNumericValueChanged(object sender, EventArgs e)
        {
        }

        private void UpdateControls()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer adds no non-visual parts.
            if (disposing && (components != null))
                components.Dispose();
            // Base disposal comes last so child controls are released after this control's
            // components.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

    }
}
