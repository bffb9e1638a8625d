namespace ValbeZa.Plugins
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Education hints and popups, active while IsEducationOn is true.
    /// </summary>
    public interface IEducationManager : IPlugin
    {
        bool IsEducationOn { get; set; }

        /// <summary>
        /// Gets the hint of the desired id
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        HintItem GetHint(string id);

        /// <summary>
        /// Requests the education popup.
        /// </summary>
        /// <param name="educationControl">The education control.</param>
        /// <param name="requestor">The requestor.</param>
        void RequestEducationPopup(IEducationDataProvider educationControl, Control requestor);

        /// <summary>
        /// Requests a popup by hint id instead of by provider.
        /// </summary>
        void RequestEducationPopup(string id, Control requestor);

        event EventHandler IsEducationOnChanged;

        event EventHandler<EducationPopupRequestedEventArgs> EducationPopupRequested;
    }
}
