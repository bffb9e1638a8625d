/*
 * Defines a protobuf-net message that groups order entries under one cl_compound_id, with a
 * numeric type and three signed tick offsets. Each entry may hold a nested CompoundOrder, so
 * messages can nest to any depth. Unknown fields read from the wire are kept in the extension
 * object and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable]
  [ProtoContract(Name = "CompoundOrder")]
  public class CompoundOrder : IExtensible
  {
    /// <summary>
    /// Raw wire value for type. The setter stores any uint, while the nested Type enum names only
    /// the values 1 and 2.
    /// </summary>
    private uint orderType;
    private string clCompoundId;
    /// <summary>
    /// Never null. The property has no setter, so deserialization adds the received entries into
    /// this list.
    /// </summary>
    private readonly List<CompoundOrderEntry> compoundOrderEntries = new List<CompoundOrderEntry>();
    private int profitTickOffset;
    private int lossTickOffset;
    private int stopLimitTickOffset;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
    public uint type
    {
      get
      {
        return this.orderType;
      }
      set
      {
        this.orderType = value;
      }
    }

    [ProtoMember(2, IsRequired = true, Name = "cl_compound_id", DataFormat = DataFormat.Default)]
    public string cl_compound_id
    {
      get
      {
        return this.clCompoundId;
      }
      set
      {
        this.clCompoundId = value;
      }
    }

    [ProtoMember(3, Name = "compound_order_entry", DataFormat = DataFormat.Default)]
    public List<CompoundOrderEntry> compound_order_entry
    {
      get
      {
        return this.compoundOrderEntries;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(4, IsRequired = false, Name = "profit_tick_offset", DataFormat = DataFormat.ZigZag)]
    public int profit_tick_offset
    {
      get
      {
        return this.profitTickOffset;
      }
      set
      {
        this.profitTickOffset = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(5, IsRequired = false, Name = "loss_tick_offset", DataFormat = DataFormat.ZigZag)]
    public int loss_tick_offset
    {
      get
      {
        return this.lossTickOffset;
      }
      set
      {
        this.lossTickOffset = value;
      }
    }

    [DefaultValue(0)]
    [ProtoMember(6, IsRequired = false, Name = "stop_limit_tick_offset", DataFormat = DataFormat.ZigZag)]
    public int stop_limit_tick_offset
    {
      get
      {
        return this.stopLimitTickOffset;
      }
      set
      {
        this.stopLimitTickOffset = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoContract(Name = "Type")]
    public enum Type
    {
      [ProtoEnum(Name = "OPO", Value = 1)]
      OPO = 1,
      [ProtoEnum(Name = "OCO", Value = 2)]
      OCO = 2,
    }
  }
}
