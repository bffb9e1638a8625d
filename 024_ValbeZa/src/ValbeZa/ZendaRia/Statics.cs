/*
 * Gives every ZendaRia workspace state the plugin's identifier through one base class, and
 * declares empty serializable state types marked obsolete that derive from it.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ZendaRia.ZendaRiaServices.Impl;

namespace ValbeZa.ZendaRia
{
    public class ZendaRiaWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Reads the static field on each access, so every subclass reports the same identifier as
        /// ZendaRiaManager.Id.
        /// </summary>
        public override Guid PluginId => ZendaRiaManager.PluginId;
    }

    /// <summary>
    /// These subclasses add no members; only their type tells them apart.
    /// </summary>
    [Serializable]
    [Obsolete]
    public sealed class ChoopChatTempBoardWorkspaceState : ZendaRiaWorkspaceItemState
    {

    }

    [Serializable]
    [Obsolete]
    public sealed class ZendaRiaBoardWorkspaceState : ZendaRiaWorkspaceItemState
    {

    }

    [Serializable]
    [Obsolete]
    public sealed class ZendaRiaChatsWorkspaceState : ZendaRiaWorkspaceItemState
    {

    }

    [Serializable]
    [Obsolete]
    public sealed class ZendaRiaSignalsViewerWorspaceItemState : ZendaRiaWorkspaceItemState
    {

    }

    [Serializable]
    [Obsolete]
    public sealed class ZendaRiaWebinarsWorkspaceState : ZendaRiaWorkspaceItemState
    {

    }

    [Serializable]
    [Obsolete]
    public sealed class ZendaRiaYardsWorkspaceState : ZendaRiaWorkspaceItemState
    {

    }
}
