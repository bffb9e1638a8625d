/*
 * An opening-bracket marker lexem with no data; Clone returns a new, empty instance.
 */
using System;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemOpenBracket : ScanLexem
    {
        #region ICloneable Members

        public override object Clone()
        {
            return new ScanLexemOpenBracket();
        }

        #endregion   
    }
}
