/*
 * Wraps one named feature of a subscription as a read-only value whose availability is fixed when
 * it is built. Two features are equal when their names match exactly (ordinal, case-sensitive), so
 * equality and hashing both rest on Name alone.
 */
namespace Features
{
    using System;
    using ValbeZa.Plugins.ZendaRia;

	class LimitedFeature : ILimitedFeature, IEquatable<LimitedFeature>
	{
	    readonly string name;
        readonly bool isLimited;
        readonly int usageLimit;
        readonly bool isAvailable;

        public string Name
        {
            get { return name; }
        }

        public bool IsLimited
        {
            get { return isLimited; }
        }

        public int UsageLimit
        {
            get { return usageLimit; }
        }

        public bool IsAvailable
        {
            get { return isAvailable; }
        }

        /// <summary>
        /// Every instance is marked limited with a usage limit of zero; only the name and
        /// availability come from the caller.
        /// </summary>
        public LimitedFeature(string name, bool isAvailable)
        {
            this.name = name;
            isLimited = true;
            usageLimit = 0;
            this.isAvailable = isAvailable; 
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Equals(LimitedFeature other)
        {
            return other != null && String.Equals(Name, other.Name, StringComparison.Ordinal);
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as LimitedFeature);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
	}
}
