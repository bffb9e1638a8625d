/*
 * A fixed table of three sentiment type descriptors, with lookups by enum value or by short id.
 * Equality and hashing use only the wrapped enum value, so two descriptors match whenever their
 * types match.
 */
using ValbeZa.Server.DataModels.Econob;
using System;
using System.Linq;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public struct SentimentTypeDesc : IEquatable<SentimentTypeDesc>
    {
        public static readonly SentimentTypeDesc[] Types = new[]
        {
            new SentimentTypeDesc(EconobSentimentType.BusinessSentimentRefined),
            new SentimentTypeDesc(EconobSentimentType.AnalystRatingPatterns),
            new SentimentTypeDesc(EconobSentimentType.TradingEventPatterns),
        };

        /// <summary>
        /// The short is cast straight to the enum with no range check, so a value not in the table
        /// falls through to the enum overload's default result.
        /// </summary>
        public static SentimentTypeDesc GetById(short type)
        {
            return GetById((EconobSentimentType)type);
        }

        public static SentimentTypeDesc GetById(EconobSentimentType type)
        {
            // When nothing matches, FirstOrDefault returns default(SentimentTypeDesc), whose
            // InnerType is the enum's zero value and whose display name is null.
            return Types.FirstOrDefault(desc => desc.InnerType == type);
        }

        private readonly EconobSentimentType innerType;
        public readonly EconobSentimentType InnerType
        {
            get { return innerType; }
        }

        private readonly string typeDisplayName;
        public readonly string TypeDisplayName
        {
            get { return typeDisplayName; }
        }

        private SentimentTypeDesc(EconobSentimentType type)
        {
            innerType = type;
            // This is the only constructor, and it leaves the display name null, so
            // TypeDisplayName is null for every descriptor in Types.
            typeDisplayName = null;
        }

        public override int GetHashCode()
        {
            return innerType.GetHashCode();
        }

        public bool Equals(SentimentTypeDesc other)
        {
            return (other.innerType == this.innerType);
        }

        public override bool Equals(object obj)
        {
            // A null or a boxed value of another type returns false before the unboxing cast runs.
            if (!(obj is SentimentTypeDesc)) return false;

            return Equals((SentimentTypeDesc)obj);
        }
    }
}
