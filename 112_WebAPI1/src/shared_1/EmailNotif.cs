/*
 * Lists email recipients as a repeated string field. Each address becomes its own field-1 entry,
 * in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"EmailNotif")]
  public class EmailNotif : IExtensible
  {
    
    /// <summary>
    /// There is no setter, so callers add to the existing list, and the reader fills it the same
    /// way.
    /// </summary>
    private readonly List<string> _recipients = new List<string>();
    [ProtoMember(1, Name=@"recipients", DataFormat = DataFormat.Default)]
    public List<string> recipients
    {
      get { return _recipients; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
