using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ikfiDnKr14NfwMldgPj;
using qVpdHSKbmfCWUSYiyfp;
using LwI0QPEGypwJ78BEXs;
using UYj0gDCfCSfgJ4hiH4J;
using Xja6xuQrLx5GBBNk4oP;
using Bu2xk6MfPPE4MUNDA5f;

namespace App.Meetings.Environment
{
    /// <summary>
    /// Aggregates the managers and services of the social plugin and also acts as the plugin
    /// itself.
    /// </summary>
    internal interface IZendaRiaEnvironment : IZendaRiaManager, IPlugin
    {
        L9WLrFKW6o4bQfJRY16 CallManager { get; }
        av0gJ1KBfthbIuAqbqx InvitationsManager { get; }
        IgTAqSCDiioDSnEFBtx Services { get; }
        xOyUJlJne0sFFp13rN ZendaRiaGroupsFactory { get; }
        GC4tYcQW1McuT9Uk7S6 GuiHandler { get; }
        /// <summary>
        /// Lets callers branch between development and production behaviour.
        /// </summary>
        bool IsDevelopmentEnvironment { get; }
        Yv4m5kMDcDQESnlY3OW MeetingNotifier { get; }
    }
}
