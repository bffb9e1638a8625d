using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Controls.Chart;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtrChartParametersTests
    {
        /// <summary>
        /// The chart parameters offer only the periodicities a time frame of a periodicity and a value serves (the
        /// time-based items, by their texts), not Renko, Kagi and the other bar types that need parameters.
        /// </summary>
        [Fact]
        public void OffersTheTimeBasedPeriodicities()
        {
            using (var parameters = new CtrChartParameters())
            {
                var periodicities = parameters.Controls[0].Controls.OfType<ComboBox>().Single();
                Assert.Equal(PeriodicitiesComboBox.TimeBasedPeriodicityItems.Select(i => i.DisplayValue), periodicities.Items.Cast<object>().Select(i => i.ToString()));
            }
        }
    }
}
