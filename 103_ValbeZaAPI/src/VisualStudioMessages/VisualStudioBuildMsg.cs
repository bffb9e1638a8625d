/*
 * Message with type code 106 and no fields of its own, derived from EmptyMsg.
 */
using ValbeZa.ExtDfPattern.Messages;
using System;

namespace ValbeZa.API.VisualStudioMessages
{
    public class VisualStudioBuildMsg : EmptyMsg
    {
        #region Constants

        public new const byte TYPE = 106;


        #endregion

        public override byte Type => TYPE;
    }
}
