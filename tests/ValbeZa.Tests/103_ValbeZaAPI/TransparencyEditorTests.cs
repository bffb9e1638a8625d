using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ValbeZa.API.PropGridExt;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class TransparencyEditorTests
    {
        /// <summary>
        /// The property grid's drop-down for a transparency shows the track bar at the current value, and the
        /// percentage typed in its box is the value the grid gets back.
        /// </summary>
        [Fact]
        public void DropDownStartsAtTheValueAndGivesBackTheTypedPercentage()
        {
            var grid = new DropDownService(control =>
            {
                Assert.Equal(25, control.Controls.OfType<TrackBar>().Single().Value);
                control.Controls.OfType<TextBox>().Single().Text = "40";
            });

            var edited = new TransparencyEditor().EditValue(null, grid, 25m);

            Assert.Equal(40m, edited);
            Assert.Equal(1, grid.Shown);
        }

        /// <summary>
        /// The grid's editor service, which "shows" the drop-down by letting the test act on it.
        /// </summary>
        private sealed class DropDownService : IWindowsFormsEditorService, IServiceProvider
        {
            private readonly Action<Control> _user;
            public int Shown;

            public DropDownService(Action<Control> user)
            {
                _user = user;
            }

            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;

            public void DropDownControl(Control control)
            {
                Shown++;
                _user(control);
            }

            public void CloseDropDown()
            {
            }

            public DialogResult ShowDialog(Form dialog) => DialogResult.Cancel;
        }
    }
}
