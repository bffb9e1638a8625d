/*
 * Message with type code 101 and no fields of its own, derived from EmptyMsg.
 */
using ValbeZa.ExtDfPattern.Messages;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioInitializedMsg : EmptyMsg
    {
        #region Constants

        public new const byte TYPE = 101;


        #endregion

        public override byte Type => TYPE;
    }
}
