using System;

namespace ValbeZa.RalvoZa
{
    /// <summary>
    /// A fault in the feed's own configuration (its settings file or an override it can't read).
    /// </summary>
    public class AFDFTYardException : Exception
    {
        public AFDFTYardException(string message) : base(message)
        {
        }
    }
}
