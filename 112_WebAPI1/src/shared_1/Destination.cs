/*
 * Describes where a notification goes: a text description plus optional Apple push, Google push
 * and email targets, each a nested message. Nothing in the class limits how many targets are set,
 * so any mix, including none, is valid on the wire. Members left at their defaults ("" or null)
 * are skipped when serializing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace shared_1
{
  [Serializable, ProtoContract(Name=@"Destination")]
  public class Destination : IExtensible
  {
    
    private string _description = "";
    [ProtoMember(1, IsRequired = false, Name=@"description", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    /// <summary>
    /// Null means no Apple target. A null member is not written and reads back as null.
    /// </summary>
    private ApplePushNotif _apple_push_notif = default(ApplePushNotif);
    [ProtoMember(2, IsRequired = false, Name=@"apple_push_notif", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public ApplePushNotif apple_push_notif
    {
      get { return _apple_push_notif; }
      set { _apple_push_notif = value; }
    }
    private GooglePushNotif _google_push_notif = default(GooglePushNotif);
    [ProtoMember(3, IsRequired = false, Name=@"google_push_notif", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public GooglePushNotif google_push_notif
    {
      get { return _google_push_notif; }
      set { _google_push_notif = value; }
    }
    /// <summary>
    /// Setting an EmailNotif here adds an email target, but its recipients list may still be empty.
    /// </summary>
    private EmailNotif _email_notif = default(EmailNotif);
    [ProtoMember(4, IsRequired = false, Name=@"email_notif", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public EmailNotif email_notif
    {
      get { return _email_notif; }
      set { _email_notif = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
