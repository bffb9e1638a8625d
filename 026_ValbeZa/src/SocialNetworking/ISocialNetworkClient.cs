using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace SocialNetworking
{
    /// <summary>
    /// Social network
    /// </summary>
    internal interface ISocialNetworkClient : ISocialNetwork, IInitable, IDisposable
    {
        /// <summary>
        /// Get channels
        /// </summary>
        /// <param name="callback"></param>
        void GetChannelsAsync(Action<IEnumerable<SocialChannelDescription>, Exception> callback);

        /// <summary>
        /// Max message length
        /// </summary>
        int MaxMessageLength { get; }

        /// <summary>
        /// Format post message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="link"></param>
        /// <returns></returns>
        string FormatPostMessage(string message, string link);

        /// <summary>
        /// Get channel image
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        Task<Image> GetChannelImageAsync(ISocialChannel channel, int width, int height);

        /// <summary>
        /// Request authentication
        /// </summary>
        /// <returns></returns>
        Task<bool> RequestAuthenticationAsync();
    }
}
