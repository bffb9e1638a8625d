using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Base for settings pages. Subclasses override load, save, reset and verify.
    /// </summary>
    public class GuiSettingsBaseControl : AlroniaBaseUserControl
    {
        private readonly ApplicationSettingsBase settings;
        private readonly List<object> items = new List<object>();

        public GuiSettingsBaseControl()
        {
        }

        /// <summary>
        /// A page whose items edit the values of the given settings for the given plug-in.
        /// </summary>
        public GuiSettingsBaseControl(ApplicationSettingsBase settings, IPlugin owner)
        {
            this.settings = settings;
            Owner = owner;
        }

        protected IPlugin Owner { get; }

        /// <summary>
        /// Takes the page's items and shows their values. A check box's Tag names its setting; "A,B" names B, which
        /// can be changed only while A's box is checked. Other items are loaded and saved by LoadItem and SaveItem.
        /// </summary>
        protected void Init(object[] items, bool appendItems)
        {
            if (!appendItems)
                this.items.Clear();
            this.items.AddRange(items);
            foreach (var box in items.OfType<CheckBox>())
                box.CheckedChanged += OnCheckBoxCheckChanged;
            LoadSettings();
        }

        public virtual void LoadSettings()
        {
            foreach (var item in items)
            {
                var name = SettingName(item);
                if (name != null)
                    ((CheckBox)item).Checked = (bool)settings[name];
                else if (!(item is CheckBox))
                    LoadItem(item);
            }
            OnCheckBoxCheckChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The invokeEvents flag tells whether saving should raise change events.
        /// </summary>
        public virtual void SaveSettings(bool invokeEvents = true)
        {
            foreach (var item in items)
            {
                var name = SettingName(item);
                if (name != null)
                    settings[name] = ((CheckBox)item).Checked;
                else if (!(item is CheckBox))
                    SaveItem(item);
            }
            settings?.Save();
        }

        public virtual void ResetSettings()
        {
            settings?.Reset();
            LoadSettings();
        }

        /// <summary>
        /// Shows the values again, on the page's thread; a closed page shows nothing.
        /// </summary>
        protected void RefreshSettings()
        {
            if (IsDisposed)
                return;
            if (!InvokeRequired)
                LoadSettings();
            else if (IsHandleCreated)
                BeginInvoke(new Action(LoadSettings));
        }

        protected virtual void LoadItem(object item)
        {
        }

        protected virtual void SaveItem(object item)
        {
        }

        /// <summary>
        /// A box whose Tag names settings before its own is enabled only while their boxes are checked.
        /// </summary>
        protected void OnCheckBoxCheckChanged(object sender, EventArgs e)
        {
            var boxes = items.OfType<CheckBox>().Where(b => b.Tag is string).ToList();
            foreach (var box in boxes)
            {
                var names = ((string)box.Tag).Split(',');
                box.Enabled = names.Take(names.Length - 1).All(n => boxes.Any(b => b.Checked && SettingName(b) == n));
            }
        }

        /// <summary>
        /// The setting a check box edits: the last name of its Tag, when the settings hold it.
        /// </summary>
        private string SettingName(object item)
        {
            var name = ((item as CheckBox)?.Tag as string)?.Split(',').Last();
            return name != null && settings?.Properties[name] != null ? name : null;
        }
        /// <summary>
        /// Reports failure by throwing GuiSettingsValidationFailedException.
        /// </summary>
        public virtual void VerifySettings()
        {
        }
    }

    [Serializable]
    public class GuiSettingsValidationFailedException : Exception
    {
        /// <summary>
        /// Tells whether the validation message should be shown to the user. Only this class and
        /// subclasses can set it.
        /// </summary>
        public bool NeedDisplay { get; protected set; }

        public GuiSettingsValidationFailedException()
        {
        }

        public GuiSettingsValidationFailedException(bool needDisplay)
        {
            NeedDisplay = needDisplay;
        }

        public GuiSettingsValidationFailedException(bool needDisplay, string message)
            : base(message)
        {
            NeedDisplay = needDisplay;
        }

        public GuiSettingsValidationFailedException(bool needDisplay, string message, Exception inner)
            : base(message, inner)
        {
            NeedDisplay = needDisplay;
        }

        public GuiSettingsValidationFailedException(string message)
            : base(message)
        {
        }

        public GuiSettingsValidationFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// This constructor is required for binary deserialization of a Serializable exception, for
        /// example across AppDomain boundaries.
        /// </summary>
        protected GuiSettingsValidationFailedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

}
