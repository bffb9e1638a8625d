/*
 * A lexem that refers to an instruments list, either through a live object or, after XML loading,
 * only by its name. Verify resolves a stored name against ValbeZa.UserCode.Providers.Instruments,
 * so it must run before InstrumentsList is used.
 */
using System;
using System.Linq;

using ValbeZa.Helper;
using ValbeZa.Plugins;

using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemInstrumentList : ScanLexem
    {
        private string _instrumentListName;
        private IInstrumentsList _instrumentsList;

        [XmlIgnore]
        public IInstrumentsList InstrumentsList
        {
            get
            {
                return _instrumentsList;
            }
            set
            {
                this._instrumentsList = value;
            }
        }

        [XmlAttribute]
        public string InstrumentListName
        {
            get
            {
                // An attached list wins over the stored name. For example, with list A attached
                // and stored name B, the getter returns A; with no list attached it returns B,
                // which may be null.
                return _instrumentsList != null ? _instrumentsList.Name : _instrumentListName;
            }
            set
            {
                this._instrumentListName = value;
            }
        }

        public ScanLexemInstrumentList()
        { }

        public ScanLexemInstrumentList(IInstrumentsList instrumentsList)
        {
            this._instrumentsList = instrumentsList;
        }

        #region ICloneable Members

        /// <summary>
        /// The clone shares the list object and keeps the list's name.
        /// </summary>
        public override object Clone()
        {
            return new ScanLexemInstrumentList(this._instrumentsList) { InstrumentListName = this._instrumentListName };
        }

        #endregion

        public override void Verify()
        {
            if (InstrumentsList == null)
            {
                // When several lists share the name, First takes the earliest one; when no list
                // has the name, Verify throws.
                if (ValbeZa.UserCode.Providers.Instruments.Exists(inlst => inlst.Name == _instrumentListName))
                    _instrumentsList = ValbeZa.UserCode.Providers.Instruments.First(inlst => inlst.Name == _instrumentListName);
                else
                    throw new ApplicationException("InstrumentList is null");
            }
        }
    }
}
