using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Tests.ChartManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ScriptDrawingTests : ChartTestBase
    {
        /// <summary>
        /// A user indicator compiled from the user project marks each new high with a dot (by bars ago) and joins
        /// the first and last close with an arrow line: its drawings stand on the chart it is added to.
        /// </summary>
        [Fact]
        public void UserIndicatorsDotsAndArrowLineStandOnItsChart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-scriptdrawings-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var scripts = core.ApiManager.SciptManager;
            scripts.UserProject.CreateIndicator("NewHighDots", @"using System.Drawing;
using ValbeZa.Custom;
namespace ValbeZa.UserCode
{
    public class NewHighDots : Indicator
    {
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 0)
                return;
            if (High[0] > High[1])
                AddChartDot(""high"" + ProcessingBarIndex, true, 0, High[0] + 1, Color.Blue, true);
            if (ProcessingBarIndex == Bars.Count - 1)
                AddChartArrowLine(""trend"", true, ProcessingBarIndex, Close[ProcessingBarIndex], 0, Close[0], Color.Red, System.Drawing.Drawing2D.DashStyle.Solid, 2, true);
        }
    }
}
");
            Assert.DoesNotContain(scripts.Build().Errors.Cast<CompilerError>(), e => !e.IsWarning);

            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddIndicator(core.ApiManager.CreateIndicator("NewHighDots"));

                var drawings = chart.GetDrawObjects().ToList();
                // Every bar after the first makes a new high (101, 103, ... 159): a dot a point above each.
                var dots = drawings.OfType<IDot>().OrderBy(d => d.X).ToList();
                Assert.Equal(29, dots.Count);
                Assert.Equal(new DateTime(2024, 1, 2), dots[0].X);
                Assert.Equal(104, dots[0].Y);
                Assert.Equal(new DateTime(2024, 1, 30), dots[28].X);
                var line = Assert.Single(drawings.OfType<IArrowLine>());
                Assert.Equal(new DateTime(2024, 1, 1), line.X1);
                Assert.Equal(100, line.Y1);
                Assert.Equal(new DateTime(2024, 1, 30), line.X2);
                Assert.Equal(158, line.Y2);
            }
        }
    }
}
