/*
 * A menu command carrying display state (enabled, checked, group end, text, image) and an optional
 * execute delegate. Execute passes the command itself to that delegate, or, when none is set,
 * calls the click handler, whose body is empty. Dispose is virtual with an empty body.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
#region AT Base

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

#endregion

namespace ValbeZa.Helper
{
    public class MenuCommand : Command, IDisposable
    {
        public bool IsEnabled { get; set; }

        public bool IsChecked { get; set; }

        #region Imported from Menu
        public bool IsGroupEnd { get; set; }
        public string Text { get; set; }

        internal void OnClick(object sender, EventArgs e)
        {
        }

        public Image Image { get; set; }

        #endregion // Impoted from Menu

        protected Action<object> OnExecute { get; set; }

        public override void Execute()
        {
            if (OnExecute == null)
                OnClick(null, null);
            else
                OnExecute(this);
        }

        public virtual void Dispose()
        { }
    }
}
