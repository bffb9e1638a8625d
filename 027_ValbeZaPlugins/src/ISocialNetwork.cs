/*
 * Declares posting to one social network: interactive posts and shares that take a WinForms parent
 * window, a SharePost with no window, and channel lookup either through a callback that gets the
 * channels or an exception, or as a task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface ISocialNetwork
    {
        string DisplayName { get; }

        bool SupportedMarkDown { get; }
        bool DisclaimerAllowed { get; }

        void Post(IWin32Window parent, SocialNetworkPost post, bool showDisclaimer);
		/// <summary>
		/// filter defaults to null; the result is a list of ISocialChannel.
		/// </summary>
		IList<ISocialChannel> SharePost(IWin32Window parent, SocialNetworkPost post, string windowTitle, bool showDisclaimer, Func<ISocialChannel, bool> filter = null);

        void GetChannels(Action<IEnumerable<ISocialChannel>, Exception> callback);
		Task<IEnumerable<ISocialChannel>> GetChannelsForShareSignalsAsync();
		
        void SharePost(SocialNetworkPost post);
	}
}
