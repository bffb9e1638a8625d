/*
 * Defines transaction event codes as a nested enum. The class declares no data fields of its own
 * and keeps only unknown wire fields in its extension object. The codes run from 1 to 22 with no 0
 * member, and each ProtoEnum Value equals the C# value.
 */
using System;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"TransactionStatus")]
  public class TransactionStatus : IExtensible
  {
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// This enum shares the contract name Status and several member names with OrderStatus.Status,
    /// but not the numbers. For example, 3 is WORKING there and ACK_PLACE here, and 11 is ACTIVEAT
    /// there and FILL here, so mapping between the two must go by name or an explicit table.
    /// </summary>
    [ProtoContract(Name=@"Status")]
    public enum Status
    {
            
      [ProtoEnum(Name=@"IN_TRANSIT", Value=1)]
      IN_TRANSIT = 1,
            
      [ProtoEnum(Name=@"REJECTED", Value=2)]
      REJECTED = 2,
            
      [ProtoEnum(Name=@"ACK_PLACE", Value=3)]
      ACK_PLACE = 3,
            
      [ProtoEnum(Name=@"EXPIRED", Value=4)]
      EXPIRED = 4,
            
      [ProtoEnum(Name=@"IN_CANCEL", Value=5)]
      IN_CANCEL = 5,
            
      [ProtoEnum(Name=@"ACK_CANCEL", Value=6)]
      ACK_CANCEL = 6,
            
      [ProtoEnum(Name=@"REJECT_CANCEL", Value=7)]
      REJECT_CANCEL = 7,
            
      [ProtoEnum(Name=@"IN_MODIFY", Value=8)]
      IN_MODIFY = 8,
            
      [ProtoEnum(Name=@"ACK_MODIFY", Value=9)]
      ACK_MODIFY = 9,
            
      [ProtoEnum(Name=@"REJECT_MODIFY", Value=10)]
      REJECT_MODIFY = 10,
            
      [ProtoEnum(Name=@"FILL", Value=11)]
      FILL = 11,
            
      [ProtoEnum(Name=@"SUSPEND", Value=12)]
      SUSPEND = 12,
            
      [ProtoEnum(Name=@"FILL_CORRECT", Value=13)]
      FILL_CORRECT = 13,
            
      [ProtoEnum(Name=@"FILL_CANCEL", Value=14)]
      FILL_CANCEL = 14,
            
      [ProtoEnum(Name=@"FILL_BUST", Value=15)]
      FILL_BUST = 15,
            
      [ProtoEnum(Name=@"ACTIVEAT", Value=16)]
      ACTIVEAT = 16,
            
      /// <summary>
      /// DISCONNECT pairs by name with DISCONNECTED in OrderStatus, which is 10, yet its own number
      /// is 17.
      /// </summary>
      [ProtoEnum(Name=@"DISCONNECT", Value=17)]
      DISCONNECT = 17,
            
      [ProtoEnum(Name=@"SYNTHETIC_ACTIVATED", Value=18)]
      SYNTHETIC_ACTIVATED = 18,
            
      [ProtoEnum(Name=@"UPDATE", Value=19)]
      UPDATE = 19,
            
      [ProtoEnum(Name=@"SYNTHETIC_FAILED", Value=20)]
      SYNTHETIC_FAILED = 20,
            
      [ProtoEnum(Name=@"SYNTHETIC_OVERFILL", Value=21)]
      SYNTHETIC_OVERFILL = 21,
            
      /// <summary>
      /// With SYNTHETIC_HANG, numbers 1 through 22 are all in use. Peers agree only while each name
      /// keeps its number, so any added code needs a new, unused number.
      /// </summary>
      [ProtoEnum(Name=@"SYNTHETIC_HANG", Value=22)]
      SYNTHETIC_HANG = 22
    }
  
  }
}
