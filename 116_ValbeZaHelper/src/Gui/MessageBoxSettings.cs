/*
 * Carries the optional settings for showing a message box as a plain set of read-write properties
 * behind IMsgBoxParameter.
 */
using ValbeZa.Plugins;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Helper.Gui
{
    #region MsgBoxParameters

    public class
        MessageBoxSettings : IMsgBoxParameter
    {
        public CreateWindowSettings CreateWindowSettings
        {
            get;
            set;
        }

        public ValbeZa.Plugins.MessageBoxOptions Options
        {
            get;
            set;
        }

        public Dictionary<string, string> CustomButtonNames
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an unset width stays null rather than 0.
        /// </summary>
        public int? PreferableWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an unset icon stays null rather than MessageBoxIcon.None.
        /// </summary>
        public MessageBoxIcon? Icon
        {
            get;
            set;
        }

        public bool ShowModal
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public IAd Ad
        {
            get;
            set;
        }

        /// <summary>
        /// A null ad only skips the assignment, leaving Ad null exactly as the parameterless
        /// constructor would.
        /// </summary>
        public
            MessageBoxSettings( IAd ad )
            : this()
        {
            // Parmater check
            if ( ad == null )
                return;

            this.Ad = ad;
        }

        /// <summary>
        /// Leaves every property at its type default: ShowModal false, the rest null.
        /// </summary>
        public
            MessageBoxSettings()
        {
        }
    }

    #endregion;
}
