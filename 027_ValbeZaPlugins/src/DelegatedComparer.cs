/*
 * Adapts a Comparison<T> delegate to IComparer<T> for APIs that need a comparer object; Compare
 * forwards both arguments, and a null delegate fails with NullReferenceException only when Compare
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public class DelegatedComparer<T> : IComparer<T>
    {
        private readonly Comparison<T> _delegateComparer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatedComparer(Comparison<T> comparison)
        {
            _delegateComparer = comparison;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(T x, T y)
        {
            return _delegateComparer(x, y);
        }
    }
}
