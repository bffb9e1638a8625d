/*
 * Previews a post as it would appear on a channel. It subclasses HtmlPostPreviewer and overrides
 * its hooks for profile, message, image and attachment updates, preview loading, the browser's
 * document-completed callback and disposal. None of these overrides call the base implementation,
 * so the base behavior for each hook does not run through this class.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.ZendaRia;

namespace SocialNetworks.HtmlPreview
{
    internal class ChannelPostPreviewer : HtmlPostPreviewer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChannelPostPreviewer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateUserProfile()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateMessage(string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateImage(Image image)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateAttachment(string fileName, long size)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void LoadPreviewCore()
        {
        }

        /// <summary>
        /// Gets the URL of the loaded document from the browser; this override reads neither sender
        /// nor url.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBrowserDocumentCompleted(object sender, Uri url)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshPreview()
        {
        }

        /// <summary>
        /// DebuggerHidden makes the debugger step over this method and not stop at breakpoints
        /// inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHidden]
        private void LoadChannelProfile()
        {
        }
    }
}
