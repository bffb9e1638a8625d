/*
 * Describes a protobuf-net request for historical orders: a required start value, an optional end
 * value and any number of account ids. All three are signed integers written with ZigZag varint
 * encoding, which keeps small negative values short.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable, ProtoContract(Name=@"HistoricalOrdersRequest")]
  public class HistoricalOrdersRequest : IExtensible
  {
    
    private long _from_date;
    /// <summary>
    /// ZigZag maps -1 to 1 and 1 to 2 before varint encoding. IsRequired makes protobuf-net write
    /// this field even when it is 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"from_date", DataFormat = DataFormat.ZigZag)]
    public long from_date
    {
      get { return _from_date; }
      set { _from_date = value; }
    }
    private long _to_date = default(long);
    /// <summary>
    /// The default is 0 and matches DefaultValue, so a 0 is not written. A reader therefore sees 0
    /// whether or not the sender set it.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"to_date", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(long))]
    public long to_date
    {
      get { return _to_date; }
      set { _to_date = value; }
    }
    /// <summary>
    /// The list is never null, and an empty list writes nothing for field 3.
    /// </summary>
    private readonly List<int> _account_id = new List<int>();
    [ProtoMember(3, Name=@"account_id", DataFormat = DataFormat.ZigZag)]
    public List<int> account_id
    {
      get { return _account_id; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
