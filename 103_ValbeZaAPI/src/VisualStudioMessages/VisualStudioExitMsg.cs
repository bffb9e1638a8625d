/*
 * Message with type code 110 and no fields of its own, derived from EmptyMsg.
 */
using ValbeZa.ExtDfPattern.Messages;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioExitMsg : EmptyMsg
    {
        #region Constants

        public new const byte TYPE = 110;


        #endregion

        public override byte Type => TYPE;
    }
}
