#nullable disable annotations
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using GuiTest;
using ValbeZa.ZendaRia.Controls.Board.Controllables.InvitationsMgmt;

namespace ZendaRiaManagers
{
    /// <summary>
    /// Plugin contract for the community area. It exposes the call, invitation, service, group and
    /// GUI parts that the rest of the plugin reaches through one manager.
    /// </summary>
    internal interface IZendaRiaPluginManager : IZendaRiaManager, IPlugin
    {
        CallManagerCore CallManager { get; }

        IInvitationsManager InvitationsManager { get; }

        ZendaRiaServices Services { get; }

        GroupFactory ZendaRiaGroupsFactory { get; }

        IGuiHandler GuiHandler { get; }

        /// <summary>
        /// Lets callers branch on environment without reading configuration themselves.
        /// </summary>
        bool IsDevelopmentEnvironment { get; }

        INotifier MeetingNotifier { get; }
    }
}
