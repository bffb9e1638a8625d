/*
 * Defines the request message that carries one account id for logoff. protobuf-net reads and
 * writes it from the attribute contract, and the extension object keeps any fields the contract
 * does not name.
 */
using ProtoBuf;
using System;

namespace WebAPI_1
{
    /// <summary>Use the AccountLogoff command to process account logoff.</summary>
    [Serializable]
    [ProtoContract(Name = "AccountLogoff")]
    public class AccountLogoff : IExtensible
    {
        private int _account_id;
        private IExtension extensionObject;
        
        public AccountLogoff()
        {
        }

        /// <summary>
        /// ZigZag encoding maps 5 to 10 and -3 to 5, so ids near zero stay short on the wire
        /// whichever their sign.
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
