using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.CorrelationMatrix;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.CorrelationMatrix
{
    public class CorrelationMatrixParametersTests
    {
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        [Fact]
        public void TheHistoryRequestKeepsItsRangeModeThroughTheControls()
        {
            var lists = new[] { new InstrumentsList { Name = "Majors" } };
            using (var form = new Form())
            {
                var parameters = new CtrCorrelationMatrixParameters(null, lists);
                form.Controls.Add(parameters);
                form.Show();

                parameters.HistoryRequest = new DatafeedHistoryRequest(default(DateTime), DateTime.Today, 300, TimeFrame.Day1);
                var barsBack = parameters.HistoryRequest;
                Assert.True(Find<AlroniaRadioButton>(parameters, "barsBackRadioButton").Checked);
                Assert.Equal(default(DateTime), barsBack.FromDate);
                Assert.Equal(300, barsBack.BarsCount);

                parameters.HistoryRequest = new DatafeedHistoryRequest(new DateTime(2024, 1, 2), new DateTime(2024, 3, 4), 0, TimeFrame.Day1);
                var range = parameters.HistoryRequest;
                Assert.Equal(new DateTime(2024, 1, 2), range.FromDate);
                Assert.Equal(new DateTime(2024, 3, 4, 23, 59, 59, 999), range.ToDate);
                Assert.Equal(0, range.BarsCount);

                parameters.HistoryRequest = null;
                Assert.True(Find<AlroniaRadioButton>(parameters, "maxDataRadioButton").Checked);
                Assert.Equal(0, parameters.HistoryRequest.BarsCount);
            }
        }
    }
}
