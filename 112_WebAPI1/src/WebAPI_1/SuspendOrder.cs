/*
 * Defines a protobuf-net message naming an existing order by order_id and account, with the
 * orig_cl_order_id and cl_order_id strings and optional times. Each time exists twice: as an
 * obsolete signed long on tags 5 and 6, and as a google.protobuf.Timestamp on tags 7 and 8.
 * Required fields are always written, and optional ones are left out when they hold their default
 * of zero or null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable]
  [ProtoContract(Name = "SuspendOrder")]
  public class SuspendOrder : IExtensible
  {
    private string orderId;
    private int accountId;
    private string origClOrderId;
    private string clOrderId;
    /// <summary>
    /// Backs the obsolete when_utc_time property. The Obsolete attribute only gives callers a
    /// compiler warning, and the value is still sent when it is non-zero.
    /// </summary>
    private long whenUtcTime;
    private google.protobuf.Timestamp whenUtcTimestamp;
    private long activationUtcTime;
    private google.protobuf.Timestamp activationUtcTimestamp;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name = "order_id", DataFormat = DataFormat.Default)]
    public string order_id
    {
      get
      {
        return this.orderId;
      }
      set
      {
        this.orderId = value;
      }
    }

    [ProtoMember(2, IsRequired = true, Name = "account_id", DataFormat = DataFormat.ZigZag)]
    public int account_id
    {
      get
      {
        return this.accountId;
      }
      set
      {
        this.accountId = value;
      }
    }

    [ProtoMember(3, IsRequired = true, Name = "orig_cl_order_id", DataFormat = DataFormat.Default)]
    public string orig_cl_order_id
    {
      get
      {
        return this.origClOrderId;
      }
      set
      {
        this.origClOrderId = value;
      }
    }

    [ProtoMember(4, IsRequired = true, Name = "cl_order_id", DataFormat = DataFormat.Default)]
    public string cl_order_id
    {
      get
      {
        return this.clOrderId;
      }
      set
      {
        this.clOrderId = value;
      }
    }

    [Obsolete]
    [ProtoMember(5, IsRequired = false, Name = "when_utc_time", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(0L)]
    public long when_utc_time
    {
      get
      {
        return this.whenUtcTime;
      }
      set
      {
        this.whenUtcTime = value;
      }
    }

    /// <summary>
    /// Tag 7 is declared before tag 6. On the wire, fields are identified by tag number, so moving
    /// or reordering these properties does not change the format.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = "when_utc_timestamp", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public google.protobuf.Timestamp when_utc_timestamp
    {
      get
      {
        return this.whenUtcTimestamp;
      }
      set
      {
        this.whenUtcTimestamp = value;
      }
    }

    [Obsolete]
    [ProtoMember(6, IsRequired = false, Name = "activation_utc_time", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(0L)]
    public long activation_utc_time
    {
      get
      {
        return this.activationUtcTime;
      }
      set
      {
        this.activationUtcTime = value;
      }
    }

    /// <summary>
    /// A null Timestamp is omitted. A message that sets neither this nor activation_utc_time
    /// therefore carries no activation time at all.
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name = "activation_utc_timestamp", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public google.protobuf.Timestamp activation_utc_timestamp
    {
      get
      {
        return this.activationUtcTimestamp;
      }
      set
      {
        this.activationUtcTimestamp = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
