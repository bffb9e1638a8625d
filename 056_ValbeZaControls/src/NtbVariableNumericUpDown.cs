using System;
using System.Linq;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.Controls
{
	/// <summary>
	/// This class is a plugin enhacement of the Nevron.NNumericUpDown which parses
	/// the decimal place from the NTBVariableType it shows.
	/// 
	/// Therefore, all displayable NTB variables can be shown with correct decimal places
	/// </summary>
    public class NtbVariableNumericUpDown : NNumericUpDown
    {
        private NtbVariableType kind;

        public NtbVariableType Kind
        {
            get { return kind; }
            set
            {
                // The kind is set only through Update, so it always stays paired with the value
                // and decimal places.
                throw new NotSupportedException("Please use public void Set(INtbVariable ntbVariable)");
            }
        }

        /// <summary>
        /// A null variable leaves the current kind, value and decimal places as they are.
        /// </summary>
        public void Update(INtbVariable ntbVariable)
        {
            if (ntbVariable != null)
            {
                this.kind = ntbVariable.TypeOfVariable;
                // Setting Value before DecimalPlaces means the new value is shown with the old
                // precision until the next line runs.
                base.Value = Convert.ToDecimal(ntbVariable.Value);
                base.DecimalPlaces = ntbVariable.DecimalPlaces;
                base.Invalidate(true);
            }
        }
    }
}
