using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtlAccountConnectionDisclaimerTests
    {
        [Fact]
        public void ShowsTheProviderTermsAndAgreedClosesItsDialogWithOk()
        {
            using (var form = new Form())
            {
                var disclaimer = new CtlAccountConnectionDisclaimer("Broker X") { Dock = DockStyle.Fill, ShowButtons = true };
                form.Controls.Add(disclaimer);
                form.Show();
                Application.DoEvents();

                var text = disclaimer.Controls[0].Controls.OfType<AlroniaRichTextBox>().Single().Text;
                Assert.StartsWith("Broker X", text);
                Assert.Contains("Agreed", text);

                var agreed = disclaimer.Controls[0].Controls.OfType<NButton>().Single(b => b.Text == "Agreed");
                Assert.True(agreed.Visible);
                agreed.PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
