/*
 * The action a server message carries: its type, a Version and a description.
 */
using System;

namespace ValbeZa.Plugins.TelteNor
{
    public interface IServerMessagePayloadAction
    {
        MessagePayloadActionType Type { get; }

        Version Version { get; }

        string Description { get; }
    }
}
