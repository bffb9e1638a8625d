/*
 * A WinForms user control that holds OK and Cancel buttons, an enabled check box, three color
 * buttons and two numeric fields named for low, medium and high correlation colors and their level
 * bounds, and that exchanges its selection as a CorrelationMatrixTemplateItem through a get and
 * set pair.
 */
using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.CorrelationMatrix;

namespace CorrelationMatrixSettings
{
    class CorrelationColorSettings : AlroniaBaseUserControl
    {
        private NButton okButton;
        private NButton cancelButton;
        /// <summary>
        /// Color buttons for the low, medium and high bands; the two numeric fields below are named
        /// for the bounds between these bands.
        /// </summary>
        private AlroniaColorButton lowColorButton;
        private AlroniaColorButton mediumColorButton;
        private AlroniaColorButton highColorButton;
        private NCheckBox enabledCheckBox;
        private NumericUpDown lowLevelUpDown;
        private NumericUpDown highLevelUpDown;

        public CorrelationMatrixTemplateItem GetSelectedTemplate() =>
            null;

        public void SetSelectedTemplate(CorrelationMatrixTemplateItem template)
        {
        }

        public CorrelationColorSettings()
        {
        }

        protected override void OnControlHostChanged(IControlHost prevControlHost, IControlHost newControlHost)
        {
        }

        private void OnOkClick(object sender, EventArgs e)
        {
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
        }

        private void LoadSettings()
        {
        }

        private void SaveSettings()
        {
        }

        private void SetLevelValue(CorrelationMatrixColorLevel level, int value)
        {
        }
    }
}
