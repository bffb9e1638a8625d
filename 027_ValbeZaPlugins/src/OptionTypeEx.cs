/*
 * Converts OptionType to and from a one-letter code: Call maps to C, every other value to P, and
 * parsing accepts only an exact uppercase C or P.
 */
using System;

namespace ValbeZa.Plugins
{
    public static class OptionTypeEx
    {
        public static string ToShortString(this OptionType type)
        {
            return type == OptionType.Call ? "C" : "P";
        }

        public static char ToChar(this OptionType type)
        {
            return type == OptionType.Call ? 'C' : 'P';
        }

        public static OptionType FromString(String type)
        {
            if (type == "C")
                return OptionType.Call;
            if (type == "P")
                return OptionType.Put;
            // Any other string, including lowercase letters or null, throws ArgumentException.
            throw new ArgumentException(String.Format("{0} is not a valid option type.", type));
        }
    }
}
