using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ValbeZa.Plugins.TelteNor;
namespace ValbeZa.Server.DataModels
{
    #region notification bodies

    #region 1st leve

    /// <summary>
    /// Price alert notification; the instrument data comes from the instrument-based base class,
    /// and only the reported type differs.
    /// </summary>
    [Serializable]
    public sealed class MobileNotificationBodyTemplate4PriceAlert : MobileNotificationBodyTemplate4InstrumentBased
    {
        public override MobileNotificationType GetNotificationType()
        {
            return MobileNotificationType.PriceAlert;
        }
    }

    /// <summary>
    /// Indicator alert notification; shares the instrument-based base with the price alert and
    /// differs only in the reported type.
    /// </summary>
    [Serializable]
    public sealed class MobileNotificationBodyTemplate4IndicatorAlert: MobileNotificationBodyTemplate4InstrumentBased
    {
        public override MobileNotificationType GetNotificationType()
        {
            return MobileNotificationType.IndicatorAlert;
        }
    }

    /// <summary>
    /// Time alert notification; derives from the plain template because it is not tied to an
    /// instrument.
    /// </summary>
    [Serializable]
    public sealed class MobileNotificationBodyTemplate4TimeAlert : MobileNotificationBodyTemplate
    {
        public override MobileNotificationType GetNotificationType()
        {
            return MobileNotificationType.TimeAlert;
        }
    }

    /// <summary>
    /// Notification carrying the status of one or more connections; the list may be null when
    /// nothing is attached.
    /// </summary>
    [Serializable]
    public sealed class MobileNotificationBodyTemplate4ConnectionStatus : MobileNotificationBodyTemplate
    {
        private List<MobileNotificationConnectionStatus> connections;

        /// <summary>
        /// A null default lets XML serialization leave the element out when no connection list is
        /// set.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        public List<MobileNotificationConnectionStatus> Connections
        {
            get { return this.connections; }
            set { this.connections = value; }
        }

        public override MobileNotificationType GetNotificationType()
        {
            return MobileNotificationType.ConnectionStatus;
        }
    }

    #endregion

    #endregion

    #region 2nd level

    /// <summary>
    /// One entry per connection in a connection status notification, pairing the connection name
    /// with its status code.
    /// </summary>
    [Serializable]
    public sealed class MobileNotificationConnectionStatus
    {
        private string connection;
        /// <summary>
        /// Stored as a single byte, so a status value must fit in the range 0 to 255.
        /// </summary>
        private byte status;

        public string Connection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }

        public byte Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
    }

    #endregion

    #region message notifications

    /// <summary>
    /// This template defines how messages which are transport via the Event Notifier are beeing structured.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public sealed class MessageBodyTemplate
    {
        private string uniqueId;
        private string html;
        private string url;

        /// <summary>
        /// Defaults to the first MessagePriority member when left unset, since enum fields start at
        /// zero.
        /// </summary>
        private MessagePriority priority;

        private string language;

        private TargetClientVersion clientVersion;
        private MessageViewSize viewSize;
        /// <summary>
        /// Guids of the connections the message is assigned to; may hold a single id or several.
        /// </summary>
        private List<Guid> connections;

        /// <summary>
        /// May be null when the message carries no schedule.
        /// </summary>
        private MessageBodySchedule schedule;
        /// <summary>
        /// May be null when no client action is attached to the message.
        /// </summary>
        private MessagePayloadAction payloadAction;

        /// <summary>
        /// The UniqueId of the message template that caused this message.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [System.Runtime.Serialization.DataMember]
        public string UniqueId
        {
            get { return this.uniqueId; }
            set { this.uniqueId = value; }
        }

        /// <summary>
        /// Inline HTML code to be shown on the device
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement]
        public string Html
        {
            get { return this.html; }
            set { this.html = value; }
        }

        /// <summary>
        /// The message's Url as an absolute address to open on a click; null without one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Uri ClickURI
        {
            get { return Uri.TryCreate(this.url, UriKind.Absolute, out var uri) ? uri : null; }
        }

        /// <summary>
        /// URL to load HTML message from. If this is present, the Html parameter will be discarded.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        /// <summary>
        /// Message Priority
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public MessagePriority Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        /// <summary>
        /// Language tag from the AndroidManifest.xml of the connector e.g. en, de.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public string Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        /// <summary>
        /// Filters clients to which version message should be shown
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        [System.Runtime.Serialization.DataMember]
        public TargetClientVersion ClientVersion
        {
            get { return this.clientVersion; }
            set { this.clientVersion = value; }
        }

        /// <summary>
        /// Expected view size in cm.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement]
        public MessageViewSize ViewSize
        {
            get { return this.viewSize; }
            set { this.viewSize = value; }
        }

        /// <summary>
        /// Connection id or array of connection ids assigned to this messages.
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        [System.Runtime.Serialization.DataMember]
        public List<Guid> Connections
        {
            get { return this.connections; }
            set { this.connections = value; }
        }

        /// <summary>
        /// Schedule parameters.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement]
        public MessageBodySchedule Schedule
        {
            get { return this.schedule; }
            set { this.schedule = value; }
        }

        /// <summary>
        /// Action which should be triggered on the client upon reception of this message.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement]
        public MessagePayloadAction PayloadAction
        {
            get { return this.payloadAction; }
            set { this.payloadAction = value; }
        }
    }

    /// <summary>
    /// Controls when a message is shown or removed; ExactTimestamp takes precedence over Days.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MessageBodySchedule
    {
        /// <summary>
        /// Left unset this holds DateTime.MinValue and is still serialized, since a DateTime cannot
        /// be null.
        /// </summary>
        private DateTime exactTimestamp;

        /// <summary>
        /// Zero when unset, which is the value that keeps the message in the list.
        /// </summary>
        private int days;

        /// <summary>
        /// Exact date and time. This parameter will override Days parameter.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public DateTime ExactTimestamp
        {
            get { return this.exactTimestamp; }
            set { this.exactTimestamp = value; }
        }

        /// <summary>
        /// The desired time span in days after which message should be removed from the list.
        /// Whereby 0 means that the scheduled next day shouldn't be removed.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public int Days
        {
            get { return this.days; }
            set { this.days = value; }
        }
    }

    /// <summary>
    /// Used for the ValbeZa.Plugins.TelteNor.NotificationServerService.ActivationMessage method.
    /// </summary>
    public class ActivationMessageTemplate
    {
        private string details;

        public string Details
        {
            get { return this.details; }
            set { this.details = value; }
        }
    }

    /// <summary>
    /// Used for the ValbeZa.Plugins.TelteNor.NotificationServerService.MessageDeleted method.
    /// </summary>
    public class MessageDeletedTemplate
    {
        /// <summary>
        /// Identifier of the message that was deleted, as passed to MessageDeleted.
        /// </summary>
        private long messageId;

        public long MessageId
        {
            get { return this.messageId; }
            set { this.messageId = value; }
        }
    }

    /// <summary>
    /// Used for the ValbeZa.Plugins.TelteNor.NotificationServerService.ShutdownMessage method.
    /// </summary>
    public class ShutdownMessageTemplate
    {
        private string details;

        public string Details
        {
            get { return this.details; }
            set { this.details = value; }
        }
    }

    /// <summary>
    /// Template for the EventNotifyer method of the NotificationServerService. 
    /// This method sends a simple toast messages to the client, no events and their association to certain Connections or Clients are stored or upadted.
    /// </summary>
    public class EventNotifyTemplate
    {
        /// <summary>
        /// Toast text only; sending it stores or updates no event, connection or client data.
        /// </summary>
        private string text;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
    }

    /// <summary>
    /// Client versions.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public partial class TargetClientVersion : IEquatable<TargetClientVersion>, IEquatable<Version>
    {
        /// <summary>
        /// All four parts are nullable so an unset part can be told apart from an explicit zero,
        /// which IsEmpty and Equals rely on.
        /// </summary>
        private int? major;

        private int? minor;

        private int? build;

        private int? revision;

        /// <summary>
        /// Major.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public int? Major
        {
            get { return this.major; }
            set { this.major = value; }
        }

        /// <summary>
        /// Minor.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public int? Minor
        {
            get { return this.minor; }
            set { this.minor = value; }
        }

        /// <summary>
        /// Build.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public int? Build
        {
            get { return this.build; }
            set { this.build = value; }
        }

        /// <summary>
        /// Revision.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public int? Revision
        {
            get { return this.revision; }
            set { this.revision = value; }
        }

        /// <summary>
        /// A testing property to check if the assembly, file or product versions has been instanciated or loaded with a value.
        /// This will be usefull for comparisons between the current version of this application and a message wrapped within an update message
        /// </summary>
        public bool IsEmpty
        {
            // True only when all four parts are null; a version with Major set to 0 is not empty.
            get { return Major == null && Minor == null && Build == null && Revision == null; }
        }

        /// <summary>
        /// Determines wether the current TargetClientVersion instance has the same values as the parameterized Version instance.
        /// </summary>
        /// <param name="other">Another Version object</param>
        /// <returns>True, if both Version instances have the same field values.</returns>
        public bool Equals(TargetClientVersion other)
        {
            // Nullable comparisons treat two nulls as equal and a null against a value as unequal,
            // so a missing Build only matches another missing Build, never a zero.
            return other != null && Major == other.Major && Minor == other.Minor
                && Build == other.Build && Revision == other.Revision;
        }

        /// <summary>
        /// Determines wether the current TargetClientVersion instance has the same values as the parameterized Version instance.
        /// <see>TargetClientVersion.Equals(TargetClientVersion)</see>
        /// </summary>
        /// <param name="other">Another Version object</param>
        /// <returns>True, if both Version instances have the same field values.</returns>        
        public bool Equals(Version other)
        {
            // Delegates to the static two-argument overload, so a null Version with this instance
            // gives whatever CompareVersions returns for a null version rather than an immediate
            // false.
            return Equals(this, other);
        }

        /// <summary>
        /// <see>TargetClientVersion.Equals(TargetClientVersion)</see>        
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True, if this and the parameterized objects are of the same type and their values are equal.</returns>
        public override bool Equals(object obj)
        {
            // A TargetClientVersion argument is compared field by field first; only when the cast
            // fails is the argument tried as a System.Version, and any other type or null gives
            // false.
            TargetClientVersion targetClientVersion = obj as TargetClientVersion;
            if (targetClientVersion != null)
                return Equals(targetClientVersion);

            Version version = obj as Version;
            return version != null && Equals(version);
        }

        /// <see>TargetClientVersion.Equals(TargetClientVersion)</see>
        /// <returns>Object's HashCode</returns>
        public override int GetHashCode()
        {
            // Hashes whatever ConvertFields returns, so instances that are equal under
            // Equals(TargetClientVersion) must produce equal ConvertFields results for
            // dictionaries and sets to find them.
            return ConvertFields().GetHashCode();
        }

        /// <summary>
        /// Determines wether the two objects' field values are equal.
        /// </summary>
        /// <param name="targetVersion">Custom TargetClientVersion instance</param>
        /// <param name="version">Native Version instance</param>
        /// <returns>True, if both TargetClientVersion and Version objects have the same field values.</returns>
        public static bool Equals(TargetClientVersion targetVersion, Version version)
        {
            // The result is false only when both arguments are null; if exactly one is null, the
            // outcome is left to CompareVersions, which must therefore accept a null argument on
            // either side.
            bool versionIsNotNull = targetVersion != null || version != null;

            return versionIsNotNull && CompareVersions(targetVersion, version);
        }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MessageViewSize : IMessageViewSize
    {
        /// <summary>
        /// Both dimensions are in centimetres; GetSizeInPixels turns them into pixels for a given
        /// dpi.
        /// </summary>
        private float width;
        private float height;

        /// <summary>
        /// Width in cm.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.Runtime.Serialization.DataMember]
        public float Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// Height in cm.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public float Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public bool IsEmpty
        {
            // Treats a size as empty only when both dimensions are zero within float.Epsilon; a
            // size with one dimension set is not empty.
            get { return Math.Abs(Width) < float.Epsilon && Math.Abs(Height) < float.Epsilon; }
        }

        /// <summary>
        /// Horizontal and vertical resolution are applied separately, so a display with different
        /// dpi on each axis keeps its aspect. Negative sizes or dpi pass straight through into the
        /// result.
        /// </summary>
        public System.Drawing.SizeF GetSizeInPixels(float dpiX, float dpiY)
        {
            float width = GetPixelsCount(this.Width, dpiX);
            float height = GetPixelsCount(this.Height, dpiY);

            return new System.Drawing.SizeF(width, height);
        }

        private static float GetPixelsCount(float cm, float dpi)
        {
            // Converts centimetres to pixels through inches (1 inch = 2.54 cm). At 96 dpi, 2.54 cm
            // gives 96 pixels and 5 cm gives about 189 pixels.
            return (float)(cm * (dpi / 2.54));
        }
    }

    /// <summary>
    /// This defines an action which triggers a certain operation in client's UI.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MessagePayloadAction
    {
        private MessagePayloadActionType type;
        /// <summary>
        /// Kept as free text rather than a parsed version, so no format is enforced here.
        /// </summary>
        private string version;
        private string description;

        /// <summary>
        /// Type of the Action.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public MessagePayloadActionType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Version of the target object this action refers to.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        /// <summary>
        /// Optional description of the Action if any.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlAttribute]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
    }

    #endregion
}
