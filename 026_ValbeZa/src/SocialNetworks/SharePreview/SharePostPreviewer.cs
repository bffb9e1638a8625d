/*
 * Previews a post as it would be shared through the Twitter integration. It subclasses
 * HtmlPostPreviewer and overrides its profile, message and image hooks, preview loading, the
 * document-completed callback and disposal. Unlike the channel previewer it has no attachment
 * override, and it is constructed with a TwitterClientService. Two static helpers each take post
 * text and return a string.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using ValbeZa.Controls;
using ValbeZa.Helper;
using TwitterIntegration;

namespace SocialNetworks.SharePreview
{
    internal class SharePostPreviewer : HtmlPostPreviewer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharePostPreviewer(TwitterClientService clientService)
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
        protected override void LoadPreviewCore()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBrowserDocumentCompleted(object sender, Uri url)
        {
        }

        /// <summary>
        /// Returns default, which is null for string, whatever text is passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReplaceLinks(string text)
        {
            return default;
        }

        /// <summary>
        /// Like ReplaceLinks, this gives null for every input text, including null or empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReplaceMentions(string text)
        {
            return default;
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
        /// DebuggerHidden keeps the debugger from stopping inside this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHidden]
        private void LoadUserProfile()
        {
        }
    }
}
