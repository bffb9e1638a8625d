/*
 * Message with type code 100 carrying a directory path, a BuildWithDebug flag that defaults to
 * true and a process id, with a body size reported as 0.
 */
using ValbeZa.ExtDfPattern;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioInitializeMsg : MessageBase
    {
        #region Constants

        public const byte TYPE = 100;


        #endregion

        public string VSWFilesDir { get; set; }
        public bool BuildWithDebug { get; set; } = true;
        /// <summary>
        /// Left unset, this keeps the int default of 0.
        /// </summary>
        public int ValbeZaProcessId { get; set; }

        public override byte Type => TYPE;

        protected override int SizeCore
        {
            get
            {
                return 0;
            }
        }

        public VisualStudioInitializeMsg()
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
