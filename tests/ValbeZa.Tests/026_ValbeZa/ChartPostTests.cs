using System;
using System.Drawing;
using System.IO;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.SocialNetworks
{
    public class ChartPostTests
    {
        /// <summary>
        /// The social networks plug-in that the core creates builds a chart's post: the picture is the one the
        /// chart draws (with the watermark asked for), the message names the instrument and time frame, the tag
        /// the symbol.
        /// </summary>
        [Fact]
        public void ChartPostCarriesThePictureTheChartDraws()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sn-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var instrument = new Instrument((ICore)null) { Symbol = "AAPL" };
            using (var picture = new Bitmap(40, 30))
            {
                var chart = new Mock<IChart>();
                chart.SetupGet(c => c.Instrument).Returns(instrument);
                chart.SetupProperty(c => c.HistoryRequest, new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 300));
                chart.Setup(c => c.Draw2Image(false, false)).Returns(picture);

                var post = core.SnManager.PostCreator.GetPostForChart(chart.Object, null, false, null);

                Assert.Same(picture, post.ImageGetter());
                Assert.Equal("AAPL " + TimeFrame.Day1, post.Message);
                Assert.Equal("#AAPL", post.Tag);
            }
        }
    }
}
