using System;

namespace ValbeZa.Plugins.Xml.Alerts
{
    /// <summary>
    /// Describes the alert settings.
    /// </summary>
    public interface IAlertSetting
    {
        /// <summary>
        /// Gets the type of the alert.
        /// </summary>
        AlertType Type { get; set; }
 
        /// <summary>
        /// Gets the showMessageBox.
        /// </summary>
        bool ShowMessageBox { get; set; }

        /// <summary>
        /// Gets the playSound.
        /// </summary>
        bool PlaySound { get; set; }

        /// <summary>
        /// Gets the sendEmail.
        /// </summary>
        bool SendEmail { get; set; }

        /// <summary>
        /// Gets or sets the emails.
        /// </summary>
        /// <value>The emails.</value>
        string Emails { get; set; }

        /// <summary>
        /// Gets the sound.
        /// </summary>
        string Sound { get; set; }   
    }
}
