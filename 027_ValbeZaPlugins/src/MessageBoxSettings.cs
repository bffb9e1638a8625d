/*
 * Gathers options for showing a message box: window placement, options, preferred width, icon,
 * modality, an id, an ad and custom button names.
 */
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public class MessageBoxSettings : IMsgBoxParameter
    {
        /// <summary>
        /// This chains to the parameterless constructor first, so the centered, modal,
        /// question-icon defaults still apply before the ad is set.
        /// </summary>
        public MessageBoxSettings(IAd ad) : this()
        {
            Ad = ad;
        }

        public MessageBoxSettings()
        {
            CreateWindowSettings = new CreateWindowSettings { ForceShowInCenter = true };
            Icon = MessageBoxIcon.Question;
            ShowModal = true;
        }

        public CreateWindowSettings CreateWindowSettings { get; set; }
        public MessageBoxOptions Options { get; set; }
        public int? PreferableWidth { get; set; }
        public MessageBoxIcon? Icon { get; set; }
        public bool ShowModal { get; set; }

        public string Id { get; set; }
        public IAd Ad { get; set; }
        /// <summary>
        /// Left null by both constructors.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> CustomButtonNames { get; set; }
    }
}
