/*
 * Exception raised by SplitterControlEx for unknown sender controls, panels it cannot find and
 * mismatched restore states.
 */
using System;

namespace ValbeZa.Controls.SplitterEx
{
    public class SplitterException : Exception
    {
        public SplitterException()
        {
        }

        public SplitterException(string message) : base(message)
        {
        }

        public SplitterException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
