/*
 * Message with type code 108 holding a list of strings in Files, with a body size reported as 0.
 */
using ValbeZa.ExtDfPattern;
using System;
using System.Collections.Generic;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioSaveFilesMsg : MessageBase
    {
        /// <summary>
        /// The list is created with the message and has no setter, so callers add entries instead
        /// of assigning a new list, and an unfilled message has an empty list rather than null.
        /// </summary>
        public List<string> Files { get; } = new List<string>();

        #region Constants

        public const byte TYPE = 108;


        #endregion

        public override byte Type => TYPE;

        protected override int SizeCore
        {
            get
            {
                return 0;
            }
        }

        public VisualStudioSaveFilesMsg()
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
