/*
 * Message with type code 109 carrying a single BuildWithDebug flag, which defaults to true when a
 * new instance is created with the parameterless constructor.
 */
using ValbeZa.ExtDfPattern;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioBuildConfigChangedMsg : MessageBase
    {
        #region Constants

        public const byte TYPE = 109;


        #endregion
        public bool BuildWithDebug { get; set; } = true;

        public override byte Type => TYPE;

        protected override int SizeCore
        {
            get
            {
                // The body size is a fixed 1, whatever the flag's value.
                return 1;
            }
        }

        public VisualStudioBuildConfigChangedMsg()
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
