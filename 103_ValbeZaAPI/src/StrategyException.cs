/*
 * An ApplicationException subtype for strategy errors; each constructor passes its message and
 * inner exception to the base.
 */
using System;
namespace ValbeZa.API
{
    public class StrategyException : ApplicationException
    {
        public StrategyException() : base() { }
        public StrategyException(string message) : base(message) { }
        public StrategyException(string message, Exception innerException) : base(message, innerException) { }
    }
}
