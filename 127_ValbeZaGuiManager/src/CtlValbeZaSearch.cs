/*
 * Hosts a search button and a watermarked text box for instrument input. The child controls are
 * built in InitializeComponent, and the metro style is applied to the control afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    internal sealed class CtlValbeZaSearch : AlroniaBaseUserControl
    {
        #region Members

        private IContainer components;
        private AlroniaButton btnSearch;
        private AlignedWatermarkedTextBox txtSearchInstrument;

        #endregion Members

        #region Constructor

        public CtlValbeZaSearch()
        {
            // Must run before SetMetroStyle, so the child controls exist when the style is applied
            // to this control.
            InitializeComponent();
            
            ValbeZa.Helper.MetroUiHelper.SetMetroStyle(this);
        }

        #endregion Constructor
        
        #region EventHandler

        private void txtInstrument_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSearchInstrument_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtSearchInstrument_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion EventHandler

        #region Overrides

        protected override void Dispose(bool disposing)
        {
        }

        #endregion Overrides

        private void InitializeComponent()
        {
        }
    }
}
