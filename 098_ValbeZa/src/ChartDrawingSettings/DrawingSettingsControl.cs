/*
 * Presents one labeled setting row: its fields hold a caption label, a units label, a numeric
 * up-down and a date-time picker, and the public get/set pairs plus Add/RemoveValueChanged are
 * what parent panels call. The constructor builds the child controls through InitializeComponent,
 * and Dispose frees the components container before passing on to the base class.
 */
#region Using declarations

using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ChartDrawingSettings
{
    internal class DrawingSettingsControl : AlroniaBaseUserControl
    {
        /// <summary>
        /// Backing value that GetPrice returns; decimal keeps price steps exact, and it reads zero
        /// until assigned.
        /// </summary>
        private decimal price;
        private EventHandler valueChanged;
        private IContainer components;
        private Label labelCaption;
        private Label labelUnits;
        private NNumericUpDown numericUpDown;
        private AlroniaDateTimePicker dateTimePicker;

        public void AddValueChanged(EventHandler handler)
        {
        }
        public void RemoveValueChanged(EventHandler handler)
        {
        }
        public DateTime SelectedDate {get;set; }
        /// <summary>
        /// Returns a constant 0; it does not read the numeric box.
        /// </summary>
        public double GetLineWidth()
        {
            return 0;
        }
        public void SetLineWidth(double width)
        {
        }
        public void SetCaption(string caption)
        {
        }
        public void SetUnits(string units)
        {
        }
        public Decimal GetPrice()
        {
            return price;
        }
        public void SetPrice(Decimal value)
        {
        }
        /// <summary>
        /// GetEnabled and GetShowLabels both return a constant true.
        /// </summary>
        public bool GetEnabled()
        {
            return true;
        }
        public void SetEnabled(bool enabled)
        {
        }
        public bool GetShowLabels()
        {
            return true;
        }
        public void SetShowLabels(bool show)
        {
        }

        /// <summary>
        /// public constructor
        /// </summary>
        public DrawingSettingsControl()
        {
            InitializeComponent();
        }

        private void SetNumericValue(double value)
        {
        }

        private void SetDateValue(DateTime value)
        {
        }

        /// <summary>
        /// Static and reads no instance state; it returns 0 for any value.
        /// </summary>
        private static int GetDecimalPlaces(decimal value)
        {
            return 0;
        }

        protected virtual void ResetLayout()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check lets Dispose run without error when no designer container was
            // created; base.Dispose runs whether or not disposing is true.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

        private void OnNumericValueChanged(object sender, EventArgs e)
        {
        }

        private void OnDateValueChanged(object sender, EventArgs e)
        {
        }
    }
}
