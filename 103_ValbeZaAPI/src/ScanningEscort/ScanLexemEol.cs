/*
 * An end-of-line marker lexem with no data; Clone returns a fresh, empty instance.
 */
using System;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemEol : ScanLexem
    {
        #region ICloneable Members

        public override object Clone()
        {
            return new ScanLexemEol();
        }

        #endregion   
    }
}
