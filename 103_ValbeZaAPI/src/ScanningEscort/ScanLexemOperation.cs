/*
 * A lexem for one ScanOperation, written as an XML attribute. Its equality is textual: ToString
 * gives the operation's string form, and Equals compares those strings.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemOperation : ScanLexem
    {
        private ScanOperation _scanOperation;

        [XmlAttribute]
        public ScanOperation Operation
        {
            get
            {
                return _scanOperation;
            }
            set
            {
                this._scanOperation = value;
            }
        }

        public ScanLexemOperation()
        { }

        public ScanLexemOperation(ScanOperation operation)
        {
            this._scanOperation = operation;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new ScanLexemOperation(this._scanOperation);
        }

        #endregion   

        #region Object Overrides

        public override int GetHashCode()
        {
            // Lexems holding the same operation hash alike, which matches Equals for that case.
            return _scanOperation.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
                return true;
            if (obj == null)
                return false;
            // Any object whose ToString text matches counts as equal, whatever its type. For
            // example, two lexems built with the same operation compare equal.
            return String.Compare(this.ToString(), obj.ToString()) == 0;
        }

        public override string ToString()
        {
            return this._scanOperation.ToString();
        }

        #endregion
    }
}
