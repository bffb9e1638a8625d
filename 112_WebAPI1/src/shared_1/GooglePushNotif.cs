/*
 * Holds a registration token and a sender id for a Google push target. It is a protobuf-net
 * message with both strings marked required, and Destination carries it in its google_push_notif
 * member.
 */
using System;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"GooglePushNotif")]
  public class GooglePushNotif : IExtensible
  {
    
    private string _registration_token;
    [ProtoMember(1, IsRequired = true, Name=@"registration_token", DataFormat = DataFormat.Default)]
    public string registration_token
    {
      get { return _registration_token; }
      set { _registration_token = value; }
    }
    /// <summary>
    /// Members are identified on the wire by their field numbers, not their names. Renumbering 1 or
    /// 2 would stop this class from exchanging data with peers that use the current numbers.
    /// </summary>
    private string _sender_id;
    [ProtoMember(2, IsRequired = true, Name=@"sender_id", DataFormat = DataFormat.Default)]
    public string sender_id
    {
      get { return _sender_id; }
      set { _sender_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
