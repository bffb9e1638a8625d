/*
 * Represents a message text with a required key and text, an optional format that is skipped when
 * empty, and a repeated list of string parameters. SignOnResult uses it for its details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"Text")]
  public class Text : IExtensible
  {
    
    private string _key;
    [ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    private string _text;
    [ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    /// <summary>
    /// The format starts as "" and matches DefaultValue, so an empty format is not written and
    /// reads back as "". Setting it to null also writes nothing.
    /// </summary>
    private string _format = "";
    [ProtoMember(3, IsRequired = false, Name=@"format", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string format
    {
      get { return _format; }
      set { _format = value; }
    }
    /// <summary>
    /// The list is readonly and never null. Its entries are written and read back in list order.
    /// </summary>
    private readonly List<string> _param = new List<string>();
    [ProtoMember(4, Name=@"param", DataFormat = DataFormat.Default)]
    public List<string> param
    {
      get { return _param; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
