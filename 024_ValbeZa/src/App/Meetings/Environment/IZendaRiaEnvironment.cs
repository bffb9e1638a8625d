/*
 * Describes an environment that is both a ZendaRia manager and a plugin, exposing get-only call,
 * invitation, group, GUI and meeting-notification managers, a meeting service set and a
 * development-mode flag.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using EnvironmentShapes;
using qVpdHSKbmfCWUSYiyfp;
using LwI0QPEGypwJ78BEXs;
using UYj0gDCfCSfgJ4hiH4J;
using Xja6xuQrLx5GBBNk4oP;
using Bu2xk6MfPPE4MUNDA5f;

namespace App.Meetings.Environment
{
    internal interface IZendaRiaEnvironment : IZendaRiaManager, IPlugin
    {
        EnvironmentCallManager CallManager { get; }
        EnvironmentInvitationsManager InvitationsManager { get; }
        MeetingServiceSet Services { get; }
        EnvironmentGroupsFactory ZendaRiaGroupsFactory { get; }
        EnvironmentGuiHandler GuiHandler { get; }
        bool IsDevelopmentEnvironment { get; }
        EnvironmentMeetingNotifier MeetingNotifier { get; }
    }
}
