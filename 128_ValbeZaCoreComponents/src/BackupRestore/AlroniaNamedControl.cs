using System.Windows.Forms;
using ValbeZa.Plugins;
using IFeature = ValbeZa.Plugins.Features.IFeature;

namespace ValbeZa.CoreComponents.BackupRestore
{
    internal class AlroniaNamedControl : AlroniaBaseUserControl
    {
        private string _defaultCaption;

        /// <summary>
        /// The property is virtual, so derived controls can override the caption they show by
        /// default.
        /// </summary>
        public virtual string DefaultCaption
        {
            get { return _defaultCaption; }
            set { _defaultCaption = value; }
        }
    }
}
