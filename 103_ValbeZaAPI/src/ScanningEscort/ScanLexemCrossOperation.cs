/*
 * A scan lexem that pairs a cross operation with an integer period. Both values are written as XML
 * attributes, and Clone builds a new lexem from the same two values.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemCrossOperation : ScanLexem
    {
        private ScanCrossOperation _crossOperation;
        /// <summary>
        /// Period is stored exactly as given; neither the constructor nor the setter checks it, so
        /// zero or negative values are kept.
        /// </summary>
        private int _period;

        [XmlAttribute]
        public ScanCrossOperation Operation
        {
            get
            {
                return _crossOperation;
            }
            set
            {
                this._crossOperation = value;
            }
        }
        [XmlAttribute]
        public int Period
        {
            get
            {
                return _period;
            }
            set
            {
                this._period = value;
            }
        }

        /// <summary>
        /// XmlSerializer uses this constructor and then fills Operation and Period from the
        /// attributes.
        /// </summary>
        public ScanLexemCrossOperation() { }

        public ScanLexemCrossOperation(ScanCrossOperation operation, int period)
        {
            this._crossOperation = operation;
            this._period = period;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new ScanLexemCrossOperation(this._crossOperation, this._period);
        }

        #endregion   
    }
}
