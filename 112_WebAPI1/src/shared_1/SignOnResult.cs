/*
 * Reports the outcome of a sign-on: a required unsigned result code and optional Text details. The
 * nested ResultCode enum names the codes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"SignOnResult")]
  public class SignOnResult : IExtensible
  {
    
    /// <summary>
    /// The field is stored as uint rather than ResultCode, so comparisons need a cast; for example,
    /// (uint)ResultCode.FAILURE is 101. Numbers the enum does not name pass through unchanged.
    /// </summary>
    private uint _result_code;
    [ProtoMember(1, IsRequired = true, Name=@"result_code", DataFormat = DataFormat.TwosComplement)]
    public uint result_code
    {
      get { return _result_code; }
      set { _result_code = value; }
    }
    private Text _details = default(Text);
    [ProtoMember(2, IsRequired = false, Name=@"details", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Text details
    {
      get { return _details; }
      set { _details = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// SUCCESS is 0 and FAILURE is 101, and the numbers between them are not named.
    /// </summary>
    [ProtoContract(Name=@"ResultCode")]
    public enum ResultCode
    {
            
      [ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [ProtoEnum(Name=@"FAILURE", Value=101)]
      FAILURE = 101
    }
  
  }
}
