/*
 * Copies a list by calling Clone on every element into a new List<T>; a null element throws
 * NullReferenceException, and the List<T> overload lets List callers keep that type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Linq;

namespace ValbeZa.Plugins
{
    public static class ListExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<T> Clone<T>(this IList<T> listToClone) where T : ICloneable
        {
            return listToClone.Select(item => (T)item.Clone()).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> Clone<T>(this List<T> listToClone) where T : ICloneable
        {
            return listToClone.Select(item => (T)item.Clone()).ToList();
        }
    }
}
