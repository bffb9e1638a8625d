using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.TradingTechnologies
{
    /// <summary>
    /// The group the designer lays the fields into: its panel, group box, group panel and caption,
    /// and the client ID's label.
    /// </summary>
    public partial class CtlTTParams
    {
        // Created with the instance, before the constructor's InitializeComponent sets them up.
        private readonly Panel panel1 = new Panel();
        private readonly NGroupBox nGroupBox1 = new NGroupBox();
        private readonly NGroupBox nGroupPanel1 = new NGroupBox();
        private readonly NLabelElement lblGroupCaption = new NLabelElement();

        /// <summary>
        /// Puts the designer's panel, with the client ID's label, into the group box before the
        /// panel is first shown.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            lbl9 = new Label
            {
                Location = new System.Drawing.Point(86, 16),
                Size = new System.Drawing.Size(108, 16),
                Text = "Client ID:",
                TextAlign = System.Drawing.ContentAlignment.MiddleRight
            };
            panel1.Controls.Add(lbl9);
            panel1.Dock = DockStyle.Fill;
            nGroupBox1.Text = "Trading Technologies";
            nGroupBox1.Dock = DockStyle.Fill;
            nGroupBox1.Controls.Add(panel1);
            Controls.Add(nGroupBox1);
            base.OnLoad(e);
        }
    }
}
