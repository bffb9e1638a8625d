/*
 * Message with type code 107 holding a build result: a success flag that defaults to true, an
 * output file path, a CompilerErrorCollection of errors and a StringCollection of output lines.
 */
using ValbeZa.ExtDfPattern;
using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioBuildedMsg : MessageBase
    {
        #region Constants

        public const byte TYPE = 107;


        #endregion
        public bool IsSucceeded { get; set; } = true;
        public string OutputFile { get; set; }
        /// <summary>
        /// Errors and Output start as null and stay null until a caller assigns them.
        /// </summary>
        public CompilerErrorCollection Errors { get; set; }
        public StringCollection Output { get; set; }

        public override byte Type => TYPE;

        protected override int SizeCore
        {
            get
            {
                // The body size is reported as 0.
                return 0;
            }
        }

        public VisualStudioBuildedMsg()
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
