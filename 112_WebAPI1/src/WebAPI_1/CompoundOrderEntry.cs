/*
 * Defines one entry of a compound order as a protobuf-net message with three optional references:
 * an order, a nested compound order, and a UseOrder pointing at an existing order. Each is null
 * until set, and a null field is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable]
  [ProtoContract(Name = "CompoundOrderEntry")]
  public class CompoundOrderEntry : IExtensible
  {
    private Order entryOrder;
    /// <summary>
    /// Points back to the CompoundOrder type, so entries and compound orders can nest recursively.
    /// </summary>
    private CompoundOrder compoundOrder;
    private UseOrder useOrder;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name = "order", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public Order order
    {
      get
      {
        return this.entryOrder;
      }
      set
      {
        this.entryOrder = value;
      }
    }

    [ProtoMember(2, IsRequired = false, Name = "compound_order", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public CompoundOrder compound_order
    {
      get
      {
        return this.compoundOrder;
      }
      set
      {
        this.compoundOrder = value;
      }
    }

    [ProtoMember(3, IsRequired = false, Name = "use_order", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public UseOrder use_order
    {
      get
      {
        return this.useOrder;
      }
      set
      {
        this.useOrder = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
