/*
 * Defines a protobuf-net message that refers to an existing order by its id and account.
 * CompoundOrderEntry uses it as its use_order field.
 */
using System;
using ProtoBuf;

namespace WebAPI_1
{
  [Serializable]
  [ProtoContract(Name = "UseOrder")]
  public class UseOrder : IExtensible
  {
    private string orderId;
    /// <summary>
    /// Written as a ZigZag varint under required tag 2, so it is always sent, even when it is zero.
    /// </summary>
    private int accountId;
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

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
