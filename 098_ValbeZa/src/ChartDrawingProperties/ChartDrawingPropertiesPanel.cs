#region Using declarations

using ValbeZa.Plugins;
using ChartDrawingCore;
using ChartDrawingSettings;
using DRASALIA;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

#endregion

namespace ChartDrawingProperties
{
    /// <summary>
    /// Implementation of the generic Drawing controller 
    /// </summary>
    internal class ChartDrawingPropertiesPanel : ChartDrawingBase
    {
        /// <summary>
        /// Backs the TickSize override and is kept apart from the base class field.
        /// </summary>
        private decimal tickSize;
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel;
        private DrawingSettingsControl drawingSettings1;
        private DrawingSettingsControl drawingSettings2;
        private DrawingSettingsControl drawingSettings3;
        private DrawingSettingsControl drawingSettings4;
        private DrawingSettingsControl drawingSettings5;
        private DrawingSettingsControl drawingSettings6;

        /// <summary>
        /// Overrides the base property with its own field, so the base class field is never set
        /// through this panel.
        /// </summary>
        public override decimal TickSize { get => tickSize; set => tickSize = value; }

        #region Constructor

        /// <summary>
        /// public constructor
        /// </summary>
        public ChartDrawingPropertiesPanel()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Defines the exact position and arrangement of all subordinate Controls 
        /// </summary>
        /// <param name="drawing">IChartDrawing object with all Parameters contained</param>
        [SuppressMessage("ReSharper", "TooManyChainedReferences")]
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        protected override void InitLocation(IChartDrawing drawing)
        {
        }

        #endregion

        #region Events

        private void HandleSoJoLastBarChange(object sender, EventArgs e)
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
            {
                components.Dispose();
            }
            // Base disposal comes last so child controls are released after this panel's
            // components.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
