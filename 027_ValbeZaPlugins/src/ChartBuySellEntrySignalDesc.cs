using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Identifies a signal by session and name; both are serialized as XML attributes.
	/// </summary>
	[Serializable]
	public class ChartBuySellEntrySignalDesc : ICloneable<ChartBuySellEntrySignalDesc>, ICloneable, IComparable<ChartBuySellEntrySignalDesc>
	{
	    private string _session;
        private string _name;

        public ChartBuySellEntrySignalDesc()
		{
		}

        public ChartBuySellEntrySignalDesc(string session, string name)
        {
            _session = session;
            _name = name;
        }

        /// <summary>
        /// Uses an empty session, not null.
        /// </summary>
        public ChartBuySellEntrySignalDesc(string name)
            : this(String.Empty, name)
        {
        }

        #region Properties
        /// <refguid name="Session"/>
        [XmlAttribute]
        public string Session
        {
            get { return _session; }
            set { _session = value; }
        }

        /// <refguid name="Name"/>
        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The key of the signal this one follows (its Guid, or for a deeper one the keys along its chain
        /// combined); empty for a signal that follows none.
        /// </summary>
        [XmlAttribute]
        public string ReferenceEntrySignal { get; set; }

        /// <summary>
        /// The signal's key on the chart, the same in every run: a Guid made from its session and name.
        /// </summary>
        [XmlIgnore]
        public ChartKey ChartKey
        {
            get
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return new ChartKey(new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Session + "." + Name))));
            }
        }

        /// <summary>
        /// The signal's full name, its session before its name.
        /// </summary>
        [XmlIgnore]
        public string Tooltip
        {
            get { return String.IsNullOrEmpty(Session) ? Name : Session + "." + Name; }
        }

        #endregion

        /// <summary>
        /// The signal as the core keeps it among the chart's entry escorts (same session and name), else this one.
        /// </summary>
        public ChartBuySellEntrySignalDesc GetBuyOrSellEntrySignal(ICore core)
        {
            var escorts = core?.PreferenceManager?.ChartEntryEscorts;
            foreach (var escort in escorts ?? new ChartBuySellEntrySignalDesc[0])
                if (Equals(escort))
                    return escort;
            return this;
        }

        /// <summary>
        /// Consistent with Equals: both fields feed the hash, combined with the factor 397.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (Session != null ? Session.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                return hashCode;
            }
        }

	    /// <summary>
	    /// Exact, case-sensitive match on Name and Session.
	    /// </summary>
	    public override bool Equals(object obj)
	    {
	        var other = obj as ChartBuySellEntrySignalDesc;
	        if (other == null)
	            return false;

            return Equals(other.Name, Name)
	               && Equals(other.Session, Session);
	    }

        #region IComparable<ChartBuySellEntrySignalDesc> Members

        /// <summary>
        /// Orders by Name, then Session, ignoring case, so a result of 0 does not imply Equals is
        /// true. Any instance sorts after null.
        /// </summary>
        public int CompareTo(ChartBuySellEntrySignalDesc other)
        {
            if (other == null)
                return 1;

            var diff = String.Compare(Name, other.Name, true);
            if (diff == 0)
                diff = String.Compare(Session, other.Session, true);
            return diff;
        }

        #endregion

        /// <summary>
        /// Copies both fields; strings are immutable, so the clone is independent.
        /// </summary>
        public ChartBuySellEntrySignalDesc Clone()
        {
            return new ChartBuySellEntrySignalDesc
                       {
                           _name = _name,
                           _session = _session,
                           ReferenceEntrySignal = ReferenceEntrySignal
                       };
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

	    /// <summary>
	    /// Shows only Name; Session is not part of the displayed text.
	    /// </summary>
	    public override string ToString()
	    {
	        return Name;
	    }
	}

    /// <summary>
    /// The key of an entry signal on a chart.
    /// </summary>
    public sealed class ChartKey
    {
        public ChartKey(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; }
    }
}
