/*
 * Mirrors the well-known protobuf Timestamp message, a point in time stored as whole seconds since
 * the Unix epoch plus a nanosecond part. ToDateTime turns that pair into a UTC DateTime.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace google.protobuf
{
  [global::System.Serializable, ProtoContract(Name=@"Timestamp")]
  public class Timestamp : IExtensible
  {
    
    private long _seconds = default(long);
    /// <summary>
    /// TwosComplement writes a plain varint, so negative seconds (before 1970) take ten bytes on
    /// the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"seconds", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seconds
    {
      get { return _seconds; }
      set { _seconds = value; }
    }
    private int _nanos = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"nanos", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nanos
    {
      get { return _nanos; }
      set { _nanos = value; }
    }

    public System.DateTime ToDateTime()
    {
      // A DateTime tick is 100 ns, so nanos / 100 drops the remainder. For example, seconds=60 and
      // nanos=250 give 1970-01-01 00:01:00 UTC plus 2 ticks. A result outside DateTime's range
      // makes the Add calls throw.
      return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(seconds).AddTicks(nanos / 100);
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
