/*
 * Converts between one InstrumentType and the InstrumentTypes set, whose values combine and
 * compare as bit flags. AsEnumerable splits a set back into types, and ToSingleType, ToArray,
 * ToList and ToStringEx build on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
    public static class InstrumentTypesExtensions
    {
        public static InstrumentTypes ToTypes(this InstrumentType type)
        {
            // Each named type maps to the flag of the same name; any other value, Unknown
            // included, maps to InstrumentTypes.Unknown.
            switch (type)
            {
                case InstrumentType.Future: return InstrumentTypes.Future;
                case InstrumentType.Stock: return InstrumentTypes.Stock;
                case InstrumentType.Index: return InstrumentTypes.Index;
                case InstrumentType.Currency: return InstrumentTypes.Currency;
                case InstrumentType.Option: return InstrumentTypes.Option;
                case InstrumentType.CFD: return InstrumentTypes.CFD;
                default: return InstrumentTypes.Unknown;
            }
        }

        public static InstrumentTypes ToTypes(this IEnumerable<InstrumentType> types)
        {
            // A null or empty sequence gives None; otherwise the flags are ORed, so [Stock,
            // Option, Stock] gives Stock | Option.
            return types == null ? InstrumentTypes.None : types.Aggregate(InstrumentTypes.None, (all, t) => all | t.ToTypes());
        }

        public static InstrumentType ToSingleType(this InstrumentTypes types)
        {
            var single = types.AsEnumerable().ToList();
            // Exactly one member is needed: Stock gives Stock, while Stock | Future or a set with
            // no members gives Unknown.
            return single.Count == 1 ? single[0] : InstrumentType.Unknown;
        }

        public static IEnumerable<InstrumentType> AsEnumerable(this InstrumentTypes types)
        {
            // Yields in Enum.GetValues order and never yields Unknown; a type is present only when
            // all bits of its flag are set.
            foreach (InstrumentType type in Enum.GetValues(typeof(InstrumentType)))
                if (type != InstrumentType.Unknown && types.Contains(type))
                    yield return type;
        }

        public static InstrumentType[] ToArray(this InstrumentTypes types)
        {
            return types.AsEnumerable().ToArray();
        }

        public static List<InstrumentType> ToList(this InstrumentTypes types)
        {
            return types.AsEnumerable().ToList();
        }

        public static bool Contains(this InstrumentTypes types, InstrumentType instrumentType)
        {
            return types.Contains(instrumentType.ToTypes());
        }

        public static bool Contains(this InstrumentTypes types, InstrumentTypes instrumentTypes)
        {
            // True only when every bit of instrumentTypes is also in types: Stock | Future
            // contains Stock, but not the reverse.
            return (types & instrumentTypes) == instrumentTypes;
        }

        public static InstrumentTypes Substract(this InstrumentTypes op1, InstrumentTypes op2)
        {
            return (op1 & ~op2);
        }

        public static InstrumentTypes Union(this InstrumentTypes op1, InstrumentTypes op2)
        {
            return op1 | op2;
        }

        public static InstrumentTypes Intersect(this InstrumentTypes op1, InstrumentTypes op2)
        {
            return op1 & op2;
        }

        /// <summary>
        /// ToStringEx looks up every type AsEnumerable yields here, so each InstrumentType needs an
        /// entry or the lookup throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<InstrumentType, string> InstrumentTypesNames = new Dictionary<InstrumentType, string>
        {
            { InstrumentType.Future, Properties.Resources.Str_InstrumentTypesExtensions_Future },
            { InstrumentType.Stock, Properties.Resources.Str_InstrumentTypesExtensions_Stock },
            { InstrumentType.Index, Properties.Resources.Str_InstrumentTypesExtensions_Index },
            { InstrumentType.Currency, Properties.Resources.Str_InstrumentTypesExtensions_Currency },
            { InstrumentType.Option, Properties.Resources.Str_InstrumentTypesExtensions_Option },
            { InstrumentType.CFD, Properties.Resources.Str_InstrumentTypesExtensions_CFD },
            { InstrumentType.Unknown, Properties.Resources.Str_InstrumentTypesExtensions_Unknown }
        };

        public static string ToStringEx(this InstrumentTypes types, bool unknownAsAll = false)
        {
            // Unknown gets its own name unless unknownAsAll is set; any other set lists its
            // members' names joined by a comma and a space, and a set with no members gives an
            // empty string.
            if (types == InstrumentTypes.Unknown && !unknownAsAll)
                return InstrumentTypesNames[InstrumentType.Unknown];

            return string.Join(", ", types.AsEnumerable().Select(t => InstrumentTypesNames[t]));
        }
    }

}
