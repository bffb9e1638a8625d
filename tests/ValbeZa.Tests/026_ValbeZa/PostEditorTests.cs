using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.SocialNetworks;
using Xunit;

namespace ValbeZa.Tests.SocialNetworks
{
    public class PostEditorTests
    {
        /// <summary>
        /// Sharing a chart to the community opens the post editor with the post's text and picture: Cancel posts
        /// nothing; Share sends the text as the user edited it, with the picture, into the community's source.
        /// </summary>
        [Fact]
        public void EditorSendsTheEditedPostOnShareAndNothingOnCancel()
        {
            var sent = new List<ZendaRiaPostContent>();
            var source = new Mock<ISharingSource>();
            source.SetupGet(s => s.Name).Returns("Public");
            source.Setup(s => s.CanShareIntoAsync()).ReturnsAsync(true);
            source.Setup(s => s.SharePostAsync(It.IsAny<ZendaRiaPostContent>())).Callback<ZendaRiaPostContent>(sent.Add).ReturnsAsync(1L);
            var sharing = new Mock<ISharingManager>();
            sharing.Setup(m => m.GetSharingSourcesAsync(false, true, true)).ReturnsAsync(new[] { source.Object });
            var community = new Mock<IZendaRiaManager>();
            community.SetupGet(m => m.SharingManager).Returns(sharing.Object);
            var core = new Mock<ICore>();
            core.SetupGet(c => c.ZendaRiaManager).Returns(community.Object);
            var manager = new SnManager();
            manager.Init(core.Object);

            using (var picture = new Bitmap(40, 30))
            {
                var post = new SocialNetworkPost { Message = "AAPL 1 Day", ImageGetter = () => picture };
                Share(manager.ZendaRia, post, null);
                Assert.Empty(sent);

                Share(manager.ZendaRia, post, "AAPL breaks out");
                Assert.Equal("AAPL breaks out", sent.Single().Content);
                Assert.Same(picture, sent.Single().Photos.Single());
            }
        }

        /// <summary>
        /// The post editor's text box covers the editor, so the post's text is edited in the whole area above the picture.
        /// </summary>
        [Fact]
        public void EditorTextBoxFillsTheEditor()
        {
            var manager = new SnManager();
            manager.Init(new Mock<ICore>().Object);
            Size editor = Size.Empty, text = Size.Empty;
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (form == null)
                    return;
                answer.Stop();
                var control = form.Controls.OfType<ZendaRiaPostContentEditor>().Single();
                editor = control.ClientSize;
                text = control.Controls[0].Controls.OfType<Control>().First().Controls.OfType<TextBoxBase>().First().Size;
                ((Button)form.Controls.OfType<FlowLayoutPanel>().Single().Controls["btnCancel"]).PerformClick();
            };
            answer.Start();
            using (var picture = new Bitmap(40, 30))
                manager.ZendaRia.Post(null, new SocialNetworkPost { Message = "MSFT Day", ImageGetter = () => picture }, true);
            answer.Dispose();

            Assert.True(editor.Height > 100, "editor height " + editor.Height);
            Assert.Equal(editor, text);
        }

        /// <summary>
        /// Posts through the network while a timer answers its editor: a null text cancels, any other is typed in
        /// and shared.
        /// </summary>
        private static void Share(ISocialNetwork network, SocialNetworkPost post, string text)
        {
            var answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (form == null)
                    return;
                answer.Stop();
                Assert.Contains(form.Controls.OfType<PictureBox>(), p => p.Image == post.ImageGetter());
                var editor = (IPostContentEditor)form.Controls.OfType<ZendaRiaPostContentEditor>().Single();
                Assert.Equal(post.Message, editor.GetContent());
                if (text != null)
                    ((Control)editor).Controls[0].Controls.OfType<Control>().First().Controls.OfType<TextBoxBase>().First().Text = text;
                var buttons = form.Controls.OfType<FlowLayoutPanel>().Single().Controls;
                ((Button)buttons[text == null ? "btnCancel" : "btnShare"]).PerformClick();
            };
            answer.Start();
            network.Post(null, post, true);
            answer.Dispose();
        }
    }
}
