using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class PaletteTests
    {
        /// <summary>
        /// A wizard hands the program's palette to its controls on loading: a palette-aware control
        /// nested in a panel takes the palette's colours.
        /// </summary>
        [Fact]
        public void PaletteReachesNestedControls()
        {
            var back = NUIManager.Palette.ControlBackColor;
            try
            {
                NUIManager.Palette.ControlBackColor = Color.DarkSlateGray;
                var page = new Panel();
                var inner = new Panel();
                var radio = new AlroniaRadioButton();
                inner.Controls.Add(radio);
                page.Controls.Add(inner);

                ControlsHelper.ApplyPaletteForControlRecursive(page);

                Assert.Equal(Color.DarkSlateGray, radio.BackColor);
            }
            finally
            {
                NUIManager.Palette.ControlBackColor = back;
            }
        }
    }
}
