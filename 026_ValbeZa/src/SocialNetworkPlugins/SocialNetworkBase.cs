/*
 * Gives social network plugins a common base: subclasses supply the display name, format support,
 * channel lookup and the final send of an ImageSocialPost, while the base runs the user-facing
 * flow. Post opens a modal PostComposer seeded with the post's text and picture, keeps the text
 * the composer reports through StatusChanged, and on Share copies the post into an ImageSocialPost
 * that SharePost hands to the subclass. The composer is held in a static field, so one open
 * composer is shared by every instance of every subclass, and its FormClosed handler clears that
 * field. PostToChannels separately pushes a post's content to ZendaRia sharing sources in
 * parallel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using System.Drawing;
using Posting;
using Results;
using SocialNetworking;


namespace SocialNetworkPlugins
{
	internal abstract class SocialNetworkBase : ISocialNetworkClient, ISocialNetwork, IInitable, IDisposable
	{
		private readonly ICore _core;

		/// <summary>
		/// Static, so while any instance's composer is open, Post on any other instance activates
		/// that window instead of opening a second one; set in OnComposerCreated and cleared by
		/// ReleaseComposer.
		/// </summary>
		private static PostComposer _postComposer;

		/// <summary>
		/// Text of the post as last reported by the composer; Post seeds it from the post and
		/// writes it back into the post after Share.
		/// </summary>
		private string _message;

		public abstract string DisplayName { get; }

		public abstract bool SupportMarkDown { get; }

		/// <summary>
		/// Read by PostCreator to decide whether the symbol in a message is wrapped in ** for bold.
		/// </summary>
		public bool SupportedMarkDown
		{
			get { return SupportMarkDown; }
		}

		public abstract bool SupportHtml { get; }

		public abstract void GetChannelsAsync(Action<IEnumerable<SocialChannelDescription>, Exception> p0);

		public abstract void GetChannels(Action<IEnumerable<ISocialChannel>, Exception> p0);

		protected abstract void Post(ImageSocialPost p0);

		public virtual bool DisclaimerAllowed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected SocialNetworkBase(ICore core)
		{
			_core = core;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStatusChanged(object sender, string s)
		{
			_message = s;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachEvents()
		{
			// Must stay paired with DetachEvents, which unhooks the same two handlers through the
			// same static field.
			_postComposer.StatusChanged += OnStatusChanged;
			_postComposer.FormClosed += OnComposerClosed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ICore Core()
		{
			return _core;
		}

		public virtual int MaxMessageLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Init()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Runs the overridable cleanup first, then tells the GC that no finalizer run is
			// needed for this object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Task<IEnumerable<ISocialChannel>> GetChannelsForShareAsync()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Task<IEnumerable<ISocialChannel>> GetChannelsForShareSignalsAsync()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Task<bool> IsAuthenticatedAsync()
		{
			return Task.FromResult(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IList<ISocialChannel> SharePost(IWin32Window owner, SocialNetworkPost post, string channelFilterKey, bool sharedChartTargetOnly, Func<ISocialChannel, bool> channelFilter = null)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string FormatPostMessage(string format, string name)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Task<Image> GetChannelImageAsync(ISocialChannel channel, int width, int height)
		{
			return Task.FromResult<Image>(null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Task<bool> RequestAuthenticationAsync()
		{
			return Task.FromResult(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ResolveText(string k)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ConcatMessage(string a, string b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IPostPreviewer CreatePreviewer()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IPostContentEditor CreateContentEditor()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Post(IWin32Window owner, SocialNetworkPost post)
		{
			// One composer at a time: a share asked for while one is open brings that one forward.
			if (_postComposer != null)
			{
				_postComposer.Activate();
				return;
			}
			// Message wins over TextGetter; if both are null the composer starts with null text.
			_message = post.Message ?? post.TextGetter?.Invoke();
			// The using block disposes the composer as soon as the dialog returns, on both the
			// cancel and the share path, before anything is sent.
			using (var composer = new PostComposer(CreateContentEditor(), _message, post.ImageGetter?.Invoke()))
			{
				// Hooking events must happen before ShowDialog, which blocks until the window
				// closes, so handlers attached afterwards would miss every status change.
				OnComposerCreated(composer);
				// Cancel or closing the window posts nothing; Share sends the post with the text as the user left it.
				if (composer.ShowDialog(owner) != DialogResult.OK)
					return;
			}
			// Copies back the composer's latest text, which may differ from what it was seeded
			// with.
			post.Message = _message;
			try
			{
				// Only these two exception types become a warning box; any other exception from
				// the subclass's send reaches the caller.
				SharePost(post);
			}
			catch (PostNotValidException e)
			{
				ShowMessage(e.Message);
			}
			catch (ValbeZa.Plugins.ZendaRia.Exceptions.ZendaRiaException e)
			{
				ShowMessage(e.Message);
			}
		}

		public void Post(IWin32Window owner, SocialNetworkPost post, bool showDisclaimer)
		{
			Post(owner, post);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnComposerCreated(PostComposer composer)
		{
			_postComposer = composer;
			AttachEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ShowMessage(string message)
		{
			// Warning box titled with the network's DisplayName and a single OK button.
			MessageBox.Show(message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DetachEvents()
		{
			_postComposer.StatusChanged -= OnStatusChanged;
			_postComposer.FormClosed -= OnComposerClosed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnComposerClosed(object sender, EventArgs args)
		{
			ReleaseComposer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseComposer()
		{
			DetachEvents();
			// Clearing the static slot lets the next Post open a fresh composer instead of
			// activating this closed one.
			_postComposer = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Image ScaleImage(Image image)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SharePost(SocialNetworkPost post)
		{
			// Copies every field of the post; the image is then taken from a new call of
			// ImageGetter, separate from the call made to seed the composer.
			var imagePost = new ImageSocialPost
			{
				ParentPostId = post.ParentPostId, Message = post.Message, ImageGetter = post.ImageGetter, TextGetter = post.TextGetter,
				Document = post.Document, Channels = post.Channels, Tag = post.Tag, Attachment = post.Attachment, Whitelist = post.Whitelist
			};
			imagePost.SetImage(post.ImageGetter?.Invoke());
			SendPost(imagePost);
		}

		/// <summary>
		/// Shares the post's text, picture and shared content into each of the community's sources, and waits until all have it. A
		/// source's refusal is thrown as the service's own exception.
		/// </summary>
		internal static void PostToChannels(ZendaRiaSocial.SharingSourceChannel[] channels, SocialNetworkPost post)
		{
			// A picture already set on an ImageSocialPost is reused; otherwise ImageGetter is
			// called, and null from both leaves Photos empty rather than null. Documents gets the
			// post's Document only when it implements ISharedContent.
			var image = (post as ImageSocialPost)?.GetImage() ?? post.ImageGetter?.Invoke();
			var content = new ValbeZa.Plugins.ZendaRia.ZendaRiaPostContent
			{
				Content = post.Message ?? post.TextGetter?.Invoke(),
				Photos = image == null ? new List<Image>() : new List<Image> { image },
				Documents = post.Document is ValbeZa.Plugins.ZendaRia.ISharedContent shared ? new List<ValbeZa.Plugins.ZendaRia.ISharedContent> { shared } : new List<ValbeZa.Plugins.ZendaRia.ISharedContent>()
			};
			// Starts every source's share at once and blocks the calling thread until all finish;
			// GetResult rethrows the first failure itself rather than an AggregateException, and
			// an empty array completes at once.
			Task.WhenAll(System.Linq.Enumerable.Select(channels, channel => channel.Source.SharePostAsync(content))).GetAwaiter().GetResult();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendPost(ImageSocialPost post)
		{
			// Hands the post to the subclass's abstract Post(ImageSocialPost), which does the
			// actual send.
			Post(post);
		}
	}
}
