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

        #endregion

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
                           _session = _session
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
}
