using System;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Arithmetic operator lexem, serialized with the operation as an XML attribute.
    /// </summary>
    [Serializable]
    public sealed class ScanLexemArifmeticOperation : ScanLexem
    {
        private ScanArifmeticOperation _operation;

        [XmlAttribute]
        public ScanArifmeticOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public ScanLexemArifmeticOperation()
        {
        }

        public ScanLexemArifmeticOperation(ScanArifmeticOperation operation)
        {
            _operation = operation;
        }

        public override object Clone()
        {
            ScanLexemArifmeticOperation newInst = new ScanLexemArifmeticOperation(_operation);

            return newInst;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Only the low seven bits of the operation join the hash. Values differing only above
            // that share a hash, but Equals still separates them.
            return base.GetHashCode() ^ ((int)_operation & 0x7F);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            ScanLexemArifmeticOperation other = obj as ScanLexemArifmeticOperation;
            if (other == null)
            {
                return false;
            }
            // Equality needs both the base lexem state and the same operation.
            return
                base.Equals(obj) &&
                _operation == other._operation;
        }

        public override string ToString()
        {
            return _operation.ToString();
        }
    }
}
