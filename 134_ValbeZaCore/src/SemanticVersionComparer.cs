using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Core
{
    /// <summary>
    /// Orders dotted versions part by part, numbers as numbers ("1.10" after "1.9").
    /// </summary>
    internal sealed class SemanticVersionComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            var left = (x ?? string.Empty).Split('.');
            var right = (y ?? string.Empty).Split('.');
            for (var i = 0; i < Math.Max(left.Length, right.Length); i++)
            {
                var a = i < left.Length ? left[i] : "0";
                var b = i < right.Length ? right[i] : "0";
                int na, nb;
                var result = int.TryParse(a, out na) && int.TryParse(b, out nb) ? na.CompareTo(nb) : string.CompareOrdinal(a, b);
                if (result != 0)
                    return result;
            }

            return 0;
        }
    }
}
