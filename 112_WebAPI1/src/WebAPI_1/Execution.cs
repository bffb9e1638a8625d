/*
 * Plain data classes that protobuf-net maps to and from protobuf messages: a completion notice for
 * a trade snapshot subscription, an order request that carries optional order operations, a
 * rejection of such a request, and the new-order payload. Each property's ProtoMember tag, not its
 * declaration order, fixes its place on the wire, so changing a tag number breaks exchange with
 * peers while renaming a C# member does not. Every class keeps unknown incoming fields in its own
 * extension slot, so a message that is read and written again keeps fields this code does not
 * declare.
 */
namespace WebAPI_1;
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "TradeSnapshotCompletion")]
public class TradeSnapshotCompletion : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Written with varint (TwosComplement) encoding; IsRequired makes protobuf-net write it even
  /// when it is 0.
  /// </summary>
  private uint _subscription_id;

  /// <summary>
  /// Readonly and exposed without a setter, so deserialization adds decoded values to this same
  /// list instead of replacing it; a reused instance therefore keeps earlier entries unless the
  /// caller clears it.
  /// </summary>
  private readonly global::System.Collections.Generic.List<uint> _subscription_scope = new global::System.Collections.Generic.List<uint>();
  /// <summary>
  /// Holds fields with tags this class does not declare; it stays null until protobuf-net asks with
  /// createIfMissing set to true.
  /// </summary>
  private global::ProtoBuf.IExtension __pbn__extensionData;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"subscription_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint subscription_id
  {
    get => _subscription_id;
    set => _subscription_id = value;
  }

  /// <summary>
  /// Repeated field under tag 2 with no IsPacked, so each value is written as its own tagged varint
  /// and an empty list writes nothing.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, Name = @"subscription_scope", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public global::System.Collections.Generic.List<uint> subscription_scope
  {
    get => _subscription_scope;
  }

  /// <summary>
  /// Explicit interface member, so callers reach it only through IExtensible; it creates the
  /// extension store on demand and returns the same store on later calls.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

}
/// <summary>
/// Envelope for one client request: request_id names it, and each operation sits in a nullable
/// sub-message field where null means the field is absent from the wire.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"OrderRequest")]
public class OrderRequest : global::ProtoBuf.IExtensible
{
  private uint _request_id;
  /// <summary>
  /// The operation fields below use tags 2 to 6, 8 and 10 to 14; the tags are not in declaration
  /// order, for example cancel_all_orders is 14 and suspend_order is 10. The class sets no limit on
  /// how many are non-null, and each non-null one is written under its own tag.
  /// </summary>
  private NewOrder _new_order;
  private ModifyOrder _modify_order;
  private CancelOrder _cancel_order;
  private CancelAllOrders _cancel_all_orders;
  private SuspendOrder _suspend_order;
  private ActivateOrder _activate_order;
  private ModifyUserAttributes _modify_user_attributes;
  private NewCompoundOrder _new_compound_order;
  private SyntheticLiquidate _synthetic_liquidate;
  private SyntheticScratch _synthetic_scratch;
  private GoMarket _go_market;
  /// <summary>
  /// Starts as the empty string, matching its DefaultValue, so an unset value is left off the wire
  /// and reads back as empty.
  /// </summary>
  private string _on_behalf_of_user = @"";
  /// <summary>
  /// default here is 0, which DefaultValue on the property matches, so 0 is never written.
  /// </summary>
  private uint _client_regulatory_algorithm_id = default;
  private string _mifid_algorithm_id = @"";
  private uint _mifid_algorithm_id_type = 0;
  private bool _override_execution_within_firm_with_nore = false;
  private global::ProtoBuf.IExtension __pbn__extensionData;

  /// <summary>
  /// The only required field of the envelope; OrderRequestReject carries a request_id under the
  /// same tag number.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint request_id
  {
    get => _request_id;
    set => _request_id = value;
  }

  /// <summary>
  /// DefaultValue(null) pairs with the null field initial value, so an unset operation is simply
  /// skipped when writing.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"new_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public NewOrder new_order
  {
    get => _new_order;
    set => _new_order = value;
  }

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"modify_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public ModifyOrder modify_order
  {
    get => _modify_order;
    set => _modify_order = value;
  }

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cancel_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CancelOrder cancel_order
  {
    get => _cancel_order;
    set => _cancel_order = value;
  }

  [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"cancel_all_orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CancelAllOrders cancel_all_orders
  {
    get => _cancel_all_orders;
    set => _cancel_all_orders = value;
  }

  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"suspend_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SuspendOrder suspend_order
  {
    get => _suspend_order;
    set => _suspend_order = value;
  }

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"activate_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public ActivateOrder activate_order
  {
    get => _activate_order;
    set => _activate_order = value;
  }

  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"modify_user_attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public ModifyUserAttributes modify_user_attributes
  {
    get => _modify_user_attributes;
    set => _modify_user_attributes = value;
  }

  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"new_compound_order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public NewCompoundOrder new_compound_order
  {
    get => _new_compound_order;
    set => _new_compound_order = value;
  }

  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"synthetic_liquidate", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public SyntheticLiquidate synthetic_liquidate
  {
    get => _synthetic_liquidate;
    set => _synthetic_liquidate = value;
  }

  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"synthetic_scratch", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SyntheticScratch synthetic_scratch
  {
    get => _synthetic_scratch;
    set => _synthetic_scratch = value;
  }

  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"go_market", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public GoMarket go_market
  {
    get => _go_market;
    set => _go_market = value;
  }

  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"on_behalf_of_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string on_behalf_of_user
  {
    get => _on_behalf_of_user;
    set => _on_behalf_of_user = value;
  }

  /// <summary>
  /// DefaultValue(default(uint)) is 0, the same value the field starts with, so an unset id is
  /// skipped; a real id of 0 cannot be told apart from an unset one.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(default(uint))]
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"client_regulatory_algorithm_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint client_regulatory_algorithm_id
  {
    get => _client_regulatory_algorithm_id;
    set => _client_regulatory_algorithm_id = value;
  }

  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"mifid_algorithm_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string mifid_algorithm_id
  {
    get => _mifid_algorithm_id;
    set => _mifid_algorithm_id = value;
  }

  /// <summary>
  /// The cast to uint makes the default's type match the property, so the comparison with the
  /// stored value works and 0 is skipped when writing.
  /// </summary>
  [global::System.ComponentModel.DefaultValue((uint)0)]
  [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"mifid_algorithm_id_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint mifid_algorithm_id_type
  {
    get => _mifid_algorithm_id_type;
    set => _mifid_algorithm_id_type = value;
  }

  /// <summary>
  /// Bool fields use DataFormat.Default, a varint of 0 or 1; false equals the default and is not
  /// written.
  /// </summary>
  [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"override_execution_within_firm_with_nore", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(false)]
  public bool override_execution_within_firm_with_nore
  {
    get => _override_execution_within_firm_with_nore;
    set => _override_execution_within_firm_with_nore = value;
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

}
/// <summary>
/// Answer to an OrderRequest that was refused: request_id and reject_code are both required, so
/// they are written even when 0, and text_message is optional.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"OrderRequestReject")]
public class OrderRequestReject : global::ProtoBuf.IExtensible
{
  private uint _request_id;
  private uint _reject_code;
  private string _text_message = "";
  private global::ProtoBuf.IExtension __pbn__extensionData;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint request_id
  {
    get => _request_id;
    set => _request_id = value;
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"reject_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint reject_code
  {
    get => _reject_code;
    set => _reject_code = value;
  }

  /// <summary>
  /// An empty text matches the DefaultValue and is left out, so an absent message and an empty one
  /// read back the same.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"text_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string text_message
  {
    get => _text_message;
    set => _text_message = value;
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

}
/// <summary>
/// Payload for placing one order, holding the order itself and a flag for placing it suspended.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = @"NewOrder")]
public class NewOrder : global::ProtoBuf.IExtensible
{
  private bool _suspend = false;
  private global::ProtoBuf.IExtension __pbn__extensionData;

  /// <summary>
  /// Auto-property with no initializer, so it is null until the caller assigns an Order; tag 1 is
  /// marked required.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public Order order { get; set; }

  /// <summary>
  /// false is the default and the initial value, so the flag reaches the wire only when set to
  /// true.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(false)]
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"suspend", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool suspend
  {
    get => _suspend;
    set => _suspend = value;
  }

  /// <summary>
  /// Same on-demand extension store as the other classes, kept in this instance's own field.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

}
