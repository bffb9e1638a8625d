using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.SocialNetworks;
using Xunit;

namespace ValbeZa.Tests.SocialNetworks
{
    public class ZendaRiaSharingTests
    {
        /// <summary>
        /// The community network that the social networks plug-in creates refuses a post about a futures contract
        /// (only its continuous series may be shared), and with nobody signed in it has no channel: a post about a
        /// stock goes nowhere, without failing.
        /// </summary>
        [Fact]
        public void ContractPostIsRefusedAndNothingIsSharedWithoutChannels()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sn-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var network = core.SnManager.ZendaRia;
            var contract = new Instrument((ICore)null) { Id = 7, Symbol = "ESZ6", MasterInstrumentId = 3 };
            var stock = new Instrument((ICore)null) { Id = 8, Symbol = "AAPL" };

            var refusal = Assert.Throws<PostNotValidException>(() => network.SharePost(new SocialNetworkPost { Message = "ES", Attachment = new SocialNetworkPostAttachment { Instrument = contract } }));
            Assert.Contains("continuous series", refusal.Message);

            network.SharePost(new SocialNetworkPost { Message = "AAPL", Attachment = new SocialNetworkPostAttachment { Instrument = stock } });
            IEnumerable<ISocialChannel> channels = null;
            network.GetChannels((found, error) => channels = found);
            for (var i = 0; i < 50 && channels == null; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Empty(channels);
            Assert.Empty(network.GetChannelsForShareSignalsAsync().Result);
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
