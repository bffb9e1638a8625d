#region Using declarations

using ValbeZa.Plugins;
using DRASALIA;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace ChartDrawingCore
{
    /// <summary>
    /// Common things for all configuration .. each configuration should inherit from here
    /// </summary>
    internal class ChartDrawingBase : AlroniaBaseUserControl
    {
        private decimal tickSize;
        private IChartDrawing drawing;
        private EventHandler<EventArgs> drawingChanged;
        /// <summary>
        /// Set once by the static constructor from the culture current at that moment; later
        /// culture changes do not alter it.
        /// </summary>
        public static string DefaultDateTimeFormat;
        protected bool IsReady;
        private IContainer components;

        public Int32 GetOffset()
        {
            return 0;
        }
        public Int32 GetPriority()
        {
            return 0;
        }
        public virtual decimal TickSize { get => tickSize; set => tickSize = value; }
        public IChartDrawing GetDrawing()
        {
            return drawing;
        }
        public void SetDrawing(IChartDrawing value)
        {
            // Layout is built from the new drawing first, so during InitLocation GetDrawing still
            // returns the old one, or null on first use.
            InitLocation(value);
            drawing = value;
        }
        public void AddDrawingChanged(EventHandler<EventArgs> handler)
        {
        }
        public void RemoveDrawingChanged(EventHandler<EventArgs> handler)
        {
        }

        static ChartDrawingBase()
        {
            // Runs once per application domain, before the first panel is created or any static
            // member is used.
            // For example, a short date of "dd.MM.yyyy" and a short time of "HH:mm" give
            // "dd.MM.yyyy HH:mm".
            DefaultDateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        }

        #region Constructor

        /// <summary>
        /// public constructor
        /// </summary>
        public ChartDrawingBase()
        {
            InitializeComponent();
        }

        #endregion Constructor

        internal void AttachDrawing(IChartDrawing value)
        {
        }

        /// <summary>
        /// Defines the exact position and arrangement of all subordinate Controls 
        /// </summary>
        /// <param name="drawing">IChartDrawing object with all Parameters contained</param>
        protected virtual void InitLocation(IChartDrawing drawing)
        {
        }

        protected void RefreshLayout()
        {
        }

        #region Overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
        #endregion
    }
}
