using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtlNewsTests
    {
        [Fact]
        public void TheInstrumentsNewsAreListedAndTheSelectedOnesBodyShown()
        {
            var older = new NewsDescription(1, new DateTime(2024, 1, 1), "Older", new[] { "AAPL" }, new[] { new NewsSource(1, "Wire") }, null, true);
            var newer = new NewsDescription(2, new DateTime(2024, 1, 2), "Newer", new[] { "AAPL" }, null, new[] { new NewsCategory(3, "Earnings") }, true);
            var news = new Mock<INewsManager>();
            news.Setup(n => n.GetNewsForInstrumentAsync(7)).Returns(Task.FromResult(new List<NewsDescription> { older, newer }));
            news.Setup(n => n.GetNewsBodyAsync(newer)).Returns(Task.FromResult(new NewsContent("Body of newer")));
            var core = new Mock<ICore>();
            core.Setup(c => c.NewsManager).Returns(news.Object);

            using (var form = new Form())
            {
                var control = new CtlNews(core.Object) { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.Instrument = new Instrument(core.Object) { Id = 7 };

                var grid = Find<DataGridView>(control);
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("Newer", grid.Rows[0].Cells[4].FormattedValue);
                Assert.Equal("Earnings", grid.Rows[0].Cells[3].FormattedValue);
                Assert.Equal("Wire", grid.Rows[1].Cells[2].FormattedValue);

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Application.DoEvents();
                Assert.Contains("Body of newer", Find<RichTextBox>(control).Text);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }
    }
}
