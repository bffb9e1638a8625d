/*
 * Menu command that holds display state (enabled, checked, group end, text, image) and runs a
 * stored action with the command's Parameter on Execute or click. Dispose drops the action, so
 * later Execute calls do nothing.
 */
using System;

using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public class MenuCommand : Command, IDisposable
    {
        // New properties for menu items.
        public bool IsEnabled { get; set; }

        public bool IsChecked { get; set; }

        public bool IsGroupEnd { get; set; }

        public string Text { get; set; }

        public Image Image { get; set; }

        protected Action<object> OnExecute { get; set; }

        public MenuCommand(Object o, Action<object> action) : base(o)
        {
            IsChecked = false;
            IsEnabled = true;
            IsGroupEnd = false;
            Image = null;
            // Text defaults to the object's ToString, so a null object fails here.
            Text = o.ToString();
            OnExecute = action ?? throw new ArgumentNullException("action");
        }

        /// <summary>
        /// Has the EventHandler signature, so it can be attached directly to a click event.
        /// </summary>
        internal void OnClick(object sender, EventArgs e)
        {
            Execute();
        }

        public override void Execute()
        {
            OnExecute?.Invoke(Parameter);
        }

        public virtual void Dispose()
        {
            OnExecute = null;
        }
    }
}
