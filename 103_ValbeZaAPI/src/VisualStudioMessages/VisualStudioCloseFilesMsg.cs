/*
 * Message with type code 104 and no fields of its own, derived from EmptyMsg.
 */
using ValbeZa.ExtDfPattern.Messages;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioCloseFilesMsg : EmptyMsg
    {
        #region Constants

        public new const byte TYPE = 104;


        #endregion

        public override byte Type => TYPE;
    }
}
