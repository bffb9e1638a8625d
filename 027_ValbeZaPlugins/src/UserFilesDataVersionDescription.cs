/*
 * Records which installation and which application version produced user settings data, with XML
 * serialization, value equality and copying. Both values are written as XML attributes, the
 * version through a string proxy property. Equals and GetHashCode use the same two members, so
 * equal instances hash alike.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents data version of SettingLevel.User.
    /// </summary>
    [Serializable]
    public class UserFilesDataVersionDescription : IEquatable<UserFilesDataVersionDescription>, ICloneable<UserFilesDataVersionDescription>, ICloneable
    {
        private string _installationId;
        private Version _valbeZaVersion;

        [XmlAttribute]
        public string InstallationId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _installationId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _installationId = value; }
        }

        /// <summary>
        /// Version is written to XML through XmlValbeZaVersion as a string attribute, not
        /// directly.
        /// </summary>
        [XmlIgnore]
        public Version ValbeZaVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _valbeZaVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _valbeZaVersion = value; }
        }
        /// <summary>
        /// The attribute text comes from ConvertToXml and is read back through ConvertFromXml, so a
        /// value round-trips only as far as those two conversions are inverses.
        /// </summary>
        [XmlAttribute("ValbeZaVersion")]
        public string XmlValbeZaVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ValbeZaVersion.IfNotNull(x => x.ConvertToXml()); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ValbeZaVersion = value.IfNotNull(x => x.ConvertFromXml()); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(UserFilesDataVersionDescription other)
        {
            if (ReferenceEquals(null, other)) return false;
            // InstallationId uses ordinal string equality and Version uses its value == operator,
            // so two null members count as equal.
            return InstallationId == other.InstallationId
                && ValbeZaVersion == other.ValbeZaVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is UserFilesDataVersionDescription && Equals((UserFilesDataVersionDescription)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing, and null
            // members contribute 0. Both members are settable, so changing one while the instance
            // sits in a hashed collection makes it unfindable.
            unchecked
            {
                int result = (InstallationId != null ? InstallationId.GetHashCode() : 0);
                result = (result * 397) ^ (ValbeZaVersion != null ? ValbeZaVersion.GetHashCode() : 0);
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserFilesDataVersionDescription Clone()
        {
            // A shallow copy that shares the string and Version references; both types are
            // immutable, so setting properties on the copy leaves the original unchanged.
            return (UserFilesDataVersionDescription)this.MemberwiseClone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
