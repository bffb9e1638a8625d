using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.SocialNetworks;
using ValbeZa.ZendaRia.ZendaRiaServices;
using Xunit;

namespace ValbeZa.Tests.SocialNetworks
{
    public class ZendaRiaSharingTests
    {
        /// <summary>
        /// The community network that the social networks plug-in creates refuses a post about a futures contract
        /// (only its continuous series may be shared). A chart's post goes through the community's sharing manager
        /// into its public place: the picture the chart draws reaches the stand-in, whose refusal (nobody is signed
        /// in) comes back; the public place is the only channel, and nobody may publish signals there.
        /// </summary>
        [Fact]
        public void ChartPictureReachesTheServiceWhichRefusesAnUnsignedUser()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sn-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            using (var picture = new Bitmap(40, 30))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var network = core.SnManager.ZendaRia;
                var contract = new Instrument((ICore)null) { Id = 7, Symbol = "ESZ6", MasterInstrumentId = 3 };
                var refusal = Assert.Throws<PostNotValidException>(() => network.SharePost(new SocialNetworkPost { Message = "ES", Attachment = new SocialNetworkPostAttachment { Instrument = contract } }));
                Assert.Contains("continuous series", refusal.Message);
                Assert.Empty(server.Photos);

                var stock = new Instrument((ICore)null) { Id = 8, Symbol = "AAPL" };
                picture.SetPixel(3, 4, Color.Red);
                var chart = new Mock<IChart>();
                chart.SetupGet(c => c.Instrument).Returns(stock);
                chart.SetupProperty(c => c.HistoryRequest, new DatafeedHistoryRequest(stock, TimeFrame.Day1, 300));
                chart.Setup(c => c.Draw2Image(false, false)).Returns(picture);
                var post = core.SnManager.PostCreator.GetPostForChart(chart.Object, null, false, null);
                post.Attachment = new SocialNetworkPostAttachment { Instrument = stock };

                var serviceRefusal = Assert.Throws<ZendaRiaAuthServiceException>(() => network.SharePost(post));
                Assert.Equal("Unauthenticated.", serviceRefusal.Message);
                using (var sent = new Bitmap(new MemoryStream(server.Photos.Single())))
                {
                    Assert.Equal(picture.Size, sent.Size);
                    Assert.Equal(Color.Red.ToArgb(), sent.GetPixel(3, 4).ToArgb());
                }

                IEnumerable<ISocialChannel> channels = null;
                network.GetChannels((found, error) => channels = found);
                for (var i = 0; i < 50 && channels == null; i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal("Public", channels.Single().Channel);
                Assert.Empty(network.GetChannelsForShareSignalsAsync().Result);
            }
        }

        /// <summary>
        /// The community's post editor reports the user's edits, and replaces its text only when it differs.
        /// </summary>
        [Fact]
        public void EditorReportsEditsAndSkipsUnchangedContent()
        {
            using (var editor = new ZendaRiaPostContentEditor())
            {
                editor.Init();
                var changes = 0;
                editor.ContentChanged += (s, e) => changes++;

                editor.SetContent("Long ES");
                Assert.Equal(0, changes);
                Assert.False(editor.SetContentIfHasChanges("Long ES"));
                Assert.True(editor.SetContentIfHasChanges("Short ES"));
                Assert.Equal("Short ES", editor.GetContent());
                var box = editor.Controls[0].Controls.OfType<System.Windows.Forms.Control>().First();
                box.Controls.OfType<System.Windows.Forms.TextBoxBase>().First().Text = "Flat";
                Assert.Equal(1, changes);
            }
        }
    }
}
