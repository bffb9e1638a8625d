/*
 * Extends the MessageBase response with a permission set read from the JSON key permissions.
 */
using Newtonsoft.Json;

namespace Permissions
{
    class UserPermissions : MessageBases.MessageBase
    {
        private PermissionSets.PermissionSet _permissions;

        [JsonProperty("permissions")]
        public PermissionSets.PermissionSet Permissions { get { return this._permissions; } set { this._permissions = value; } }
    }
}
