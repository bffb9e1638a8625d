/*
 * Holds the two strings that identify an Apple push target, a device token and an app id. It is a
 * protobuf-net message in which both members are marked required.
 */
using System;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"ApplePushNotif")]
  public class ApplePushNotif : IExtensible
  {
    
    private string _device_token;
    [ProtoMember(1, IsRequired = true, Name=@"device_token", DataFormat = DataFormat.Default)]
    public string device_token
    {
      get { return _device_token; }
      set { _device_token = value; }
    }
    private string _app_id;
    [ProtoMember(2, IsRequired = true, Name=@"app_id", DataFormat = DataFormat.Default)]
    public string app_id
    {
      get { return _app_id; }
      set { _app_id = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that this class does not declare, so they survive a
    /// read-then-write round trip. The object is created only when asked for with createIfMissing
    /// set to true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
