/*
 * Defines the request to change an account's password: the account id plus the old and new
 * password strings. All three are marked required, so protobuf-net writes each one on every
 * serialization and expects it when reading.
 */
using ProtoBuf;
using System;

namespace WebAPI_1
{
    /// <summary>Use the AccountPasswordChange command to process account password change.</summary>
    [Serializable]
    [ProtoContract(Name = "AccountPasswordChange")]
    public class AccountPasswordChange : IExtensible
    {
        private int _account_id;
        private string _old_password;
        private string _new_password;
        private IExtension extensionObject;
        
        public AccountPasswordChange()
        {
        }

        /// <summary>
        /// Signed and ZigZag-encoded like account_id in the logon and logoff messages, unlike the
        /// fixed32 uint account_id in TradeSubscription.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "account_id", DataFormat = DataFormat.ZigZag)]
        public int account_id
        {
            get
            {
                return _account_id;
            }
            
            set
            {
                _account_id = value;
            }
        }

        /// <summary>
        /// Neither password field has an initializer, so both start null on a new instance; set
        /// both before serializing, since the fields are required.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "old_password", DataFormat = DataFormat.Default)]
        public string old_password
        {
            get
            {
                return _old_password;
            }
            
            set
            {
                _old_password = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "new_password", DataFormat = DataFormat.Default)]
        public string new_password
        {
            get
            {
                return _new_password;
            }
            
            set
            {
                _new_password = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
