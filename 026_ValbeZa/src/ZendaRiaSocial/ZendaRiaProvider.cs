/*
 * Exposes the core's sharing sources as channels of a social network that supports Markdown and
 * HTML. Every operation reloads the sources through SharingSourceRepository, so no channel list is
 * cached between calls. The provider counts as authenticated exactly when at least one source
 * exists, and it never starts an authentication flow of its own. Sharing narrows the loaded
 * sources step by step and posts only to those that pass every filter.
 */
namespace ZendaRiaSocial
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using ValbeZa.SocialNetworks.Properties;
    using Results;
    using SocialNetworkPlugins;

    internal sealed class ZendaRiaProvider : SocialNetworkBase
    {
        private readonly ICore core;

        public ZendaRiaProvider(ICore core)
            : base(core)
        {
            this.core = core;
            DisplayName = "ZendaRia";
        }

        public override string DisplayName { get; }

        public override bool SupportMarkDown => true;

        public override bool SupportHtml => true;

        /// <summary>
        /// Reports through the callback instead of returning a task, giving an empty array together
        /// with the exception on failure. If the callback itself throws on success, the catch calls
        /// it a second time with that exception.
        /// </summary>
        public override async void GetChannelsAsync(Action<IEnumerable<SocialChannelDescription>, Exception> callback)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));

            try
            {
                var sources = await SharingSourceRepository.LoadSourcesAsync(core);
                var channels = ToChannelDescriptions(sources);

                callback(channels, null);
            }
            catch (Exception err)
            {
                callback(new SocialChannelDescription[0], err);
            }
        }

        public override async Task<IEnumerable<ISocialChannel>> GetChannelsForShareAsync()
        {
            var sources = await SharingSourceRepository.LoadSourcesAsync(core);

            return new List<ISocialChannel>(sources);
        }

        public override async Task<IEnumerable<ISocialChannel>> GetChannelsForShareSignalsAsync()
        {
            var sources = await SharingSourceRepository.LoadSourcesAsync(core);
            // For signal sharing, only sources that have signal publishing switched on are kept.
            var output = sources.Where(s => s.SignalsPublishingEnabled);

            return new List<ISocialChannel>(output);
        }

        public override Task<Image> GetChannelImageAsync(ISocialChannel channel, int width, int height)
        {
            return base.GetChannelImageAsync(channel, width, height);
        }

        public override Task<bool> RequestAuthenticationAsync()
        {
            // Always reports false, because authentication depends only on whether sources exist.
            return Task.FromResult(false);
        }

        public override async Task<bool> IsAuthenticatedAsync()
        {
            var sources = await SharingSourceRepository.LoadSourcesAsync(core);

            // Any single source makes the provider count as authenticated. An empty list means it
            // does not.
            return sources.Any();
        }

        private static IEnumerable<SocialChannelDescription> ToChannelDescriptions(IEnumerable<SharingSourceChannel> sources)
        {
            // NackName fills both constructor arguments. ToArray makes the sequence concrete
            // before the callback receives it.
            return sources.Select(x => new SocialChannelDescription(x.NackName, x.NackName)).ToArray();
        }

        /// <summary>
        /// Runs the repository's selection step for the given window and payment URL, and keeps
        /// only the sources marked Selected.
        /// </summary>
        private SocialChannelDescription[] SelectChannels(IWin32Window window, string paymentUrl) => (from source in SharingSourceRepository.SelectSources(core, window, paymentUrl)
                                                                                                     where source.Selected
                                                                                                     select new SocialChannelDescription(source.NackName, source.NackName)).ToArray();

        public override IPostPreviewer CreatePreviewer()
        {
            return new SocialNetworks.HtmlPreview.ChannelPostPreviewer();
        }

        public override IPostContentEditor CreateContentEditor()
        {
            return new ValbeZa.SocialNetworks.ZendaRiaPostContentEditor();
        }

        public override IList<ISocialChannel> SharePost
        (
            IWin32Window parentWindow,
            SocialNetworkPost post,
            string paymentUrl,
            bool enableSelectNetworkDialog,
            Func<ISocialChannel, bool> shouldPostTo = null
        )
        {
            // Blocks on the asynchronous load with Result, so this method waits until the sources
            // are available.
            var sources = SharingSourceRepository.LoadSourcesAsync(core).Result;
            var output = new List<ISocialChannel>(sources);

            // With the dialog on, the chosen descriptions replace the full source list, both for
            // filtering and as the return value.
            if (enableSelectNetworkDialog)
                output = new List<ISocialChannel>(SelectChannels(parentWindow, paymentUrl));

            // With no predicate given, every channel is accepted.
            var filter = shouldPostTo ?? new Func<ISocialChannel, bool>(ch => true);
            // Only the channel names are gathered here, and they are matched against each loaded
            // source's NackName below.
            var targetNetworks = (from channel in output where filter(channel) select channel.Channel).ToArray();

            // Example: sources A, B and C load, the dialog picks A and B, shouldPostTo rejects B
            // and the whitelist is {A, C}. Only A receives the post. A null whitelist skips that
            // last check.
            SocialNetworkBase.PostToChannels((from source in sources.ToArray()
                                              where Enumerable.Contains(targetNetworks, source.NackName)
                                              && (post.Whitelist == null || post.Whitelist.Contains(source.NackName))
                                              select source).ToArray(), post: post);
            // Returns the list from before the shouldPostTo filter, so it can name channels that
            // were not posted to.
            return output;
        }

        /// <summary>
        /// Unlike GetChannelsAsync, a null callback is not checked here. On failure the callback
        /// gets an empty sequence with the error.
        /// </summary>
        public async override void GetChannels(Action<IEnumerable<ISocialChannel>, Exception> callback)
        {
            try
            {
                var sources = await SharingSourceRepository.LoadSourcesAsync(core);
                callback(sources, null);
            }
            catch (Exception err)
            {
                callback(Enumerable.Empty<ISocialChannel>(), err);
            }
        }

        protected override void Post(ImageSocialPost post)
        {
            // An attachment whose instrument Id differs from its ContinuousUnadjustedSeriesId is
            // rejected before anything is posted. A post with no attachment or no instrument skips
            // this check.
            if (post.Attachment?.Instrument != null
             && post.Attachment.Instrument.ContinuousUnadjustedSeriesId != post.Attachment.Instrument.Id)
            {
                throw new PostNotValidException(Resources.Str_CtlInstrumentListEditPost_InstrumentNotValid);
            }

            // Image posts go to every loaded source, with no whitelist or selection applied.
            SocialNetworkBase.PostToChannels(channels: SharingSourceRepository.LoadSourcesAsync(core).Result.ToArray(), post: post);
        }
    }
}
