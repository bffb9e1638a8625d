/*
 * Defines a protobuf-net message that carries user attributes for one order chain in one account.
 * The chain id and account are required and always written. The attribute list and the is_checked
 * flag are optional, and unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace WebAPI_1
{
  [Serializable]
  [ProtoContract(Name = "ModifyUserAttributes")]
  public class ModifyUserAttributes : IExtensible
  {
    private string chainOrderId;
    private int accountId;
    /// <summary>
    /// Never null. Deserialization adds the received attributes into it because the property has no
    /// setter.
    /// </summary>
    private readonly List<UserAttribute> userAttributes = new List<UserAttribute>();
    private bool isChecked;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name = "chain_order_id", DataFormat = DataFormat.Default)]
    public string chain_order_id
    {
      get
      {
        return this.chainOrderId;
      }
      set
      {
        this.chainOrderId = value;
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

    [ProtoMember(3, Name = "user_attribute", DataFormat = DataFormat.Default)]
    public List<UserAttribute> user_attribute
    {
      get
      {
        return this.userAttributes;
      }
    }

    /// <summary>
    /// Left out of the output when false, because false matches the declared default.
    /// </summary>
    [DefaultValue(false)]
    [ProtoMember(4, IsRequired = false, Name = "is_checked", DataFormat = DataFormat.Default)]
    public bool is_checked
    {
      get
      {
        return this.isChecked;
      }
      set
      {
        this.isChecked = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
