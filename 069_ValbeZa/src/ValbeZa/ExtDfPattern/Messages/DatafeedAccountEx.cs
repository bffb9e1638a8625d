/*
 * Adds to an account a dictionary of string keys and values, created with the object and never
 * replaced, though its entries may change.
 */
namespace ValbeZa.ExtDfPattern.Messages
{
    using System;
    using System.Collections.Generic;
    using ValbeZa.Plugins;

    public class DatafeedAccountEx : DatafeedAccount
    {
        private readonly Dictionary<String, string> _Extensions = new Dictionary<string, string>();

        public Dictionary<String, string> Extensions => _Extensions;
    }
}
