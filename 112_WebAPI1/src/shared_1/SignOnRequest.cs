/*
 * Carries a single required access key string for signing on, as a protobuf-net message with one
 * field numbered 1.
 */
using System;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"SignOnRequest")]
  public class SignOnRequest : IExtensible
  {
    
    private string _access_key;
    [ProtoMember(1, IsRequired = true, Name=@"access_key", DataFormat = DataFormat.Default)]
    public string access_key
    {
      get { return _access_key; }
      set { _access_key = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
