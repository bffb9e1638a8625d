/*
 * Event payload exposing only a read-only symbol string.
 */
namespace MtApi5
{
    using System;

    public class Mt5LockTicksEventArgs : EventArgs
    {
        private readonly string _symbol;

        public string Symbol
        {
            get { return _symbol; }
        }
    }
}
