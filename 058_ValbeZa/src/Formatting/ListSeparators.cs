/*
 * Holds a single comma-and-space list separator; Separators returns the same shared array on every
 * call.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Formatting
{
    internal static class ListSeparators
    {
        private static readonly string[] _separators;

        internal static string[] Separators()
        {
            return _separators;
        }

        static ListSeparators()
        {
            _separators = new string[] { ", " };
        }
    }
}
