/*
 * Exposes a server-side MessagePayloadAction through IServerMessagePayloadAction, translating its
 * type enum and parsing its version string on each read.
 */
#region Usings

using System;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Server.DataModels;
using MessagePayloadActionType = ValbeZa.Plugins.TelteNor.MessagePayloadActionType;

#endregion

namespace ValbeZa.Core.AlroniaMainService
{
    internal sealed class ServerMessagePayloadAction : IServerMessagePayloadAction
    {
        private readonly MessagePayloadAction _ma;

        public ServerMessagePayloadAction(MessagePayloadAction action)
        {
            _ma = action;

            if (_ma == null)
                throw new ArgumentNullException("action");
        }

        MessagePayloadActionType IServerMessagePayloadAction.Type
        {
            // UpdateStrategy maps across unchanged, and every other server type becomes
            // UpdateIndicator.
            get { return _ma.Type == ValbeZa.Server.DataModels.MessagePayloadActionType.UpdateStrategy ? MessagePayloadActionType.UpdateStrategy : MessagePayloadActionType.UpdateIndicator; }
        }

        Version IServerMessagePayloadAction.Version
        {
            // Parsed on each read with the Version constructor, so "1.2" gives Major 1 and Minor
            // 2. A malformed string throws.
            get { return _ma.Version == null ? null : new Version(_ma.Version); }
        }

        string IServerMessagePayloadAction.Description
        {
            get { return _ma.Description; }
        }
    }
}
