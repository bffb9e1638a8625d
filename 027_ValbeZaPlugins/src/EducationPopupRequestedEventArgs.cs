/*
 * Event data for a request to show an education popup, naming the data provider and the requesting
 * Windows Forms control.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public class EducationPopupRequestedEventArgs : EventArgs
    {
        public EducationPopupRequestedEventArgs(IEducationDataProvider educationControl, Control requestor)
        {
        }

        public IEducationDataProvider EducationControl => null;
        public Control Requestor => null;
    }

}
