/*
 * A serializable scan lexem that holds one ScanCondition value, written as an XML attribute, and
 * copies that value into a new lexem on Clone.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemCondition : ScanLexem
    {
        private ScanCondition _condition;

        [XmlAttribute]
        public ScanCondition Condition
        {
            get
            {
                return _condition;
            }
            set
            {
                this._condition = value;
            }
        }

        /// <summary>
        /// XmlSerializer builds the lexem through this constructor and then sets Condition from the
        /// attribute.
        /// </summary>
        public ScanLexemCondition() { }

        public ScanLexemCondition(ScanCondition condition)
        {
            this._condition = condition;
        }

        #region ICloneable Members

        public override object Clone()
        {
            return new ScanLexemCondition(this._condition);
        }

        #endregion   
    }
}
