/*
 * Wraps a required CompoundOrder in a protobuf-net request message, with an optional
 * partial_fills_handling flag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable]
  [ProtoContract(Name = "NewCompoundOrder")]
  public class NewCompoundOrder : IExtensible
  {
    private CompoundOrder compoundOrder;
    /// <summary>
    /// Initialized to true to match DefaultValue(true). protobuf-net omits the field when it is
    /// true and does not assign it on read when it is absent, so this initializer is what gives a
    /// missing field the value true.
    /// </summary>
    private bool partialFillsHandling = true;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name = "compound_order", DataFormat = DataFormat.Default)]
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

    [DefaultValue(true)]
    [ProtoMember(2, IsRequired = false, Name = "partial_fills_handling", DataFormat = DataFormat.Default)]
    public bool partial_fills_handling
    {
      get
      {
        return this.partialFillsHandling;
      }
      set
      {
        this.partialFillsHandling = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
