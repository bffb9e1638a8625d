using System;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ScriptedConditionColumnTests
    {
        /// <summary>
        /// A scripted condition column calculates its condition over the instrument's bars and shows the condition's
        /// "Occurred" value at the last bar.
        /// </summary>
        [Fact]
        public void ColumnShowsTheConditionAtTheLastBar()
        {
            var bars = new BarStore(new Instrument(null) { Symbol = "AAA" }, TimeFrame.Day1);
            bars.AddRange(new[] { 11, 10, 12.0 }.Select((c, i) => new Bar(new DateTime(2026, 3, 2).AddDays(i), c, c, c, c, 100)));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(bars));
            var column = new ScriptedConditionColumn { XmlCondition = new ScanningEscortTests.UpBar(), MultiBars = multiBars };

            column.SetUpRequirements();
            column.Update();

            Assert.Equal(1, column.Value);
            Assert.Equal("1", column.FormatValue(column.Value));
            Assert.Equal(nameof(ScanningEscortTests.UpBar), column.DisplayName);
        }
    }
}
