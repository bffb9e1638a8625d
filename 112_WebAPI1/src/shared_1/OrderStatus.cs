/*
 * Defines order state codes as a nested enum. The OrderStatus class itself declares no data
 * fields, so a serialized instance carries only the unknown fields kept in its extension object.
 */
using System;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"OrderStatus")]
  public class OrderStatus : IExtensible
  {
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Values run from 1 to 11 with no 0 member, so default(Status) is not a named state. Each
    /// ProtoEnum Value equals the C# value, so the number on the wire is the enum number.
    /// </summary>
    [ProtoContract(Name=@"Status")]
    public enum Status
    {
            
      [ProtoEnum(Name=@"IN_TRANSIT", Value=1)]
      IN_TRANSIT = 1,
            
      [ProtoEnum(Name=@"REJECTED", Value=2)]
      REJECTED = 2,
            
      [ProtoEnum(Name=@"WORKING", Value=3)]
      WORKING = 3,
            
      [ProtoEnum(Name=@"EXPIRED", Value=4)]
      EXPIRED = 4,
            
      [ProtoEnum(Name=@"IN_CANCEL", Value=5)]
      IN_CANCEL = 5,
            
      [ProtoEnum(Name=@"IN_MODIFY", Value=6)]
      IN_MODIFY = 6,
            
      [ProtoEnum(Name=@"CANCELLED", Value=7)]
      CANCELLED = 7,
            
      [ProtoEnum(Name=@"FILLED", Value=8)]
      FILLED = 8,
            
      [ProtoEnum(Name=@"SUSPENDED", Value=9)]
      SUSPENDED = 9,
            
      [ProtoEnum(Name=@"DISCONNECTED", Value=10)]
      DISCONNECTED = 10,
            
      /// <summary>
      /// ACTIVEAT shares its name with TransactionStatus.Status.ACTIVEAT but has a different number
      /// (11 here, 16 there). Casting the number between the two enums changes its meaning.
      /// </summary>
      [ProtoEnum(Name=@"ACTIVEAT", Value=11)]
      ACTIVEAT = 11
    }
  }
}
