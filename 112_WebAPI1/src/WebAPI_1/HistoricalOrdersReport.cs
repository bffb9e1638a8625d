/*
 * Carries a reply that holds a list of OrderStatus entries as a protobuf-net message. Field 1
 * repeats once per entry, and any unknown fields read from the wire are kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable, ProtoContract(Name=@"HistoricalOrdersReport")]
  public class HistoricalOrdersReport : IExtensible
  {
    
    /// <summary>
    /// The list is readonly and created empty, so it is never null. Deserialization appends into
    /// this list instead of replacing it.
    /// </summary>
    private readonly List<OrderStatus> _order_status = new List<OrderStatus>();
    [ProtoMember(1, Name=@"order_status", DataFormat = DataFormat.Default)]
    public List<OrderStatus> order_status
    {
      get { return _order_status; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
