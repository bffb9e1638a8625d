/*
 * Message with type code 102 and no fields of its own, derived from EmptyMsg.
 */
using ValbeZa.ExtDfPattern.Messages;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioOpenMsg : EmptyMsg
    {
        #region Constants

        public new const byte TYPE = 102;


        #endregion

        public override byte Type => TYPE;
    }
}
