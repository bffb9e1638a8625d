/*
 * A Command that also carries menu display state: text, image, enabled, checked and group-end
 * flags. Both Execute and the click handler call the protected OnExecute delegate with a null
 * argument and do nothing when it is unset.
 */
using System;
using System.Drawing;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public class MenuCommand : Command, IDisposable
    {
        public bool IsEnabled { get; set; }

        public bool IsChecked { get; set; }

        public bool IsGroupEnd { get; set; }

        public string Text { get; set; }

        public Image Image { get; set; }

        protected Action<object> OnExecute { get; set; }

        /// <summary>
        /// Unlike Execute, this click path also does nothing while IsEnabled is false.
        /// </summary>
        internal void OnClick(object sender, EventArgs e)
        {
            if (!IsEnabled || OnExecute == null)
                return;
            OnExecute(null);
        }

        public override void Execute()
        {
            if (OnExecute == null)
                return;
            OnExecute(null);
        }

        public virtual void Dispose()
        {
        }
    }
}
