/*
 * Message with type code 103 naming a file to edit and carrying two lists of reference strings,
 * with a body size reported as 0.
 */
using ValbeZa.ExtDfPattern;
using System;
using System.Collections.Generic;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioEditFileMsg : MessageBase
    {
        #region Constants

        public const byte TYPE = 103;


        #endregion
        public string FileForEdit { get; set; }
        /// <summary>
        /// Both lists are created with the message and have no setters, so callers fill them with
        /// Add instead of replacing them, and an unfilled message holds empty lists, not null.
        /// </summary>
        public List<string> ProjectReferences { get; } = new List<string>();
        public List<string> RequiredReferences { get; } = new List<string>();

        public override byte Type => TYPE;

        protected override int SizeCore
        {
            get
            {
                return 0;
            }
        }

        public VisualStudioEditFileMsg()
        {
        }
        protected override void SerializeCore(byte[] buffer, int startIndex)
        {
        }

        protected override void DeserializeCore(byte[] buffer, int startIndex, int size)
        {
        }
    }
}
