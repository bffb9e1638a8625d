/*
 * Serializable description of one instrument list as shown on the action bar: a display name, the
 * list itself, and whether the instrument is contained in it.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.ActionBar
{
    [Serializable()]
    public class ActionInstListItem
    {
        #region Members

        private string _name;
        /// <summary>
        /// The list box colours the button LightSteelBlue when this is set.
        /// </summary>
        private bool _isContains;
        /// <summary>
        /// The list box uses this list's name for the caption only when Name is null.
        /// </summary>
        private IInstrumentsList _instrumentList;

        #endregion

        #region Information Properties

        public ActionInstListItem()
        {
        }

        /// <summary>
        /// Instrument list name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set { _name = value; }
        }

        /// <summary>
        /// Instrument is contained in list
        /// </summary>
        public bool IsContains
        {
            get { return _isContains; }
            set { _isContains = value; }
        }

        /// <summary>
        /// Instrument list
        /// </summary>
        public IInstrumentsList InstrumentList
        {
            get { return _instrumentList; }
            set { _instrumentList = value; }
        }
        #endregion
        
    }
}
