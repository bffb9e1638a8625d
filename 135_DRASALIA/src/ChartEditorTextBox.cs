/*
 * A TextBox that implements IChartHelperControl for chart editing. As written, each member is
 * inert: Panel and PanelObject return null and discard what is assigned, IsOrderSize reports true,
 * and the leave methods and ApplyText do nothing.
 */
#region Using directives

using System.Windows.Forms;
using DRASALIA.Tags;

#endregion Using directives

namespace DRASALIA
{
    public partial class ChartEditorTextBox : TextBox, IChartHelperControl
    {

        #region Public Members

        public ChartEditorTextBox()
        {
        } // ChartEditorTextBox

        public ChartPanel Panel
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public IChartPanelObject PanelObject
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion Public Members

        #region protected Members

        /// <summary>
        /// Because base.OnKeyDown is not called, handlers attached to this box's KeyDown event are
        /// not raised.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        } // OnKeyDown

        /// <summary>
        /// Likewise base.OnLeave is not called, so handlers of the Leave event are not raised when
        /// focus moves away.
        /// </summary>
        protected override void OnLeave(System.EventArgs e)
        {
        }

        #endregion protected Members

        #region Methods

        public void LeaveOK()
        {
        } // LeaveOK

        public void LeaveCancel()
        {
        }

        public void LeaveHelper()
        {
        }

        private void ApplyText()
        {
        } // ApplyText

        #endregion

        #region Private Members


        private ChartPanel chartPanel;

        private IChartPanelObject panelObject;

        public ChartEditorTextBox.ChangeDelegate Change;

        private bool isLeaving;

        #endregion

        public bool IsOrderSize
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
    } // class ChartEditorTextBox
} // namespace DRASALIA
