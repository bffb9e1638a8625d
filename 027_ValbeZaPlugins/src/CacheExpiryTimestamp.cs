using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    #region Used by cache system classes and files
    /// <summary>
    /// Expires in definite and known moment in time, used to cache on it.
    /// </summary>
    [Serializable]
    public sealed class CacheExpiryTimestamp : CacheExpiry
    {
        /// <summary>
        /// Creates an empty instance, required only for serialization.
        /// </summary>
        public CacheExpiryTimestamp() { }

        /// <summary>
        /// Expires on some moment, specified as UTC.
        /// </summary>
        public CacheExpiryTimestamp(DateTime utcTs)
            : this()
        {
            ExactTimestampUtc = utcTs;
        }
        /// <summary>
        /// XmlSerializer writes this as an attribute, which needs the public parameterless
        /// constructor above.
        /// </summary>
        [XmlAttribute]
        public DateTime ExactTimestampUtc
        {
            get;
            set;
        }

        /// <summary>
        /// Expired once the moment has come.
        /// </summary>
        /// <param name="resourceUtcTime">Resource time changed from UTC to local core time in the core</param>
        public override bool IsExpired(ICore core, DateTime resourceUtcTime)
        {
            return DateTime.UtcNow >= ExactTimestampUtc;
        }
    }
    #endregion

    /// <summary>
    /// Expires after a specified amount of days.
    /// </summary>
    [Serializable]
    public sealed class CacheExpiryInDays : CacheExpiry
    {
        /// <summary>
        /// Used by file caches, where all files expire on "day start" plus one day.
        /// </summary>
        public static readonly CacheExpiryInDays OneDay = new CacheExpiryInDays(1);

        /// <summary>
        /// Creates an empty instance, required for serialization.
        /// </summary>
        public CacheExpiryInDays() { }

        /// <summary>
        /// Expires in specified amount of days.
        /// </summary>
        public CacheExpiryInDays(int days)
            : this()
        {
            Days = days;
        }

        /// <summary>
        /// Written as an XML attribute, so deserialization goes through the parameterless
        /// constructor.
        /// </summary>
        [XmlAttribute]
        public int Days
        {
            get;
            set;
        }

        /// <summary>
        /// Expired from the start of the day the given days after the resource's day.
        /// </summary>
        /// <param name="resourceUtcTime">Resource time changed from UTC to local core time in the core</param>
        public override bool IsExpired(ICore core, DateTime resourceUtcTime)
        {
            return resourceUtcTime.ToLocalTime().Date.AddDays(Days) <= DateTime.Now;
        }
    }

    /// <summary>
    /// Allows to set specific time-span to live, like "after 5 minutes".
    /// </summary>
    [Serializable]
    public sealed class CacheExpiryInTimeSpan : CacheExpiry
    {
        /// <summary>
        /// Creates an empty instance, required for serialization.
        /// </summary>
        public CacheExpiryInTimeSpan() { }

        /// <summary>
        /// Creates configured time-span expiry instance.
        /// </summary>
        public CacheExpiryInTimeSpan(TimeSpan timeSpan)
            : this()
        {
            TimeSpan = timeSpan;
        }

        /// <summary>
        /// Ignored by XmlSerializer; the value travels through XmlTimeSpan, which is written under
        /// the attribute name "TimeSpan".
        /// </summary>
        [XmlIgnore]
        public TimeSpan TimeSpan
        {
            get;
            set;
        }

        /// <summary>
        /// Takes the "TimeSpan" attribute name, so existing XML keeps that name even though the
        /// property is named XmlTimeSpan.
        /// </summary>
        [XmlAttribute("TimeSpan")]
        public string XmlTimeSpan
        {
            get { return TimeSpan.ToString(); }
            set { TimeSpan = TimeSpan.Parse(value); }
        }

        /// <summary>
        /// Expired once the span has passed since the resource's time.
        /// </summary>
        /// <param name="resourceUtcTime">Resource time changed from UTC to local core time in the core</param>
        public override bool IsExpired(ICore core, DateTime resourceUtcTime)
        {
            return resourceUtcTime + TimeSpan <= DateTime.UtcNow;
        }
    }

    [Serializable]
    public class CacheExpiryNotBefore : CacheExpiry
    {
        public CacheExpiryNotBefore(DateTime notBeforeUtc)
        {
            NotBefore = notBeforeUtc;
        }

        public DateTime NotBefore
        {
            get;
            set;
        }

        /// <summary>
        /// Expired when the resource is older than NotBefore.
        /// </summary>
        /// <param name="resourceUtcTime">Resource time changed from UTC to local core time in the core</param>
        public override bool IsExpired(ICore core, DateTime resourceUtcTime)
        {
            return resourceUtcTime < NotBefore;
        }
    }

    /// <summary>
    /// This type of expiry is always fresh, thus it should not expire.
    /// </summary>
    [Serializable]
    public sealed class CacheExpiryInfinite : CacheExpiry
    {
        /// <summary>
        /// The shared instance of this class, which can be used by anyone.
        /// </summary>
        public static readonly CacheExpiryInfinite Instance = new CacheExpiryInfinite();

        /// <summary>
        /// Always returns false.
        /// </summary>
        /// <param name="resourceUtcTime">Resource time changed from UTC to local core time in the core</param>
        public override bool IsExpired(ICore core, DateTime resourceUtcTime)
        {
            // The only expiry here that never reports expired, so one shared Instance can serve
            // every caller.
            return false;
        }
    }
}
