/*
 * Extends a toolbar command with three things: a caption kept in step with its command properties,
 * a fixed EventType, and an ItemChanged event. ItemChanged is raised when the user picks an entry
 * in a hosted combo box. InitializeToolbarLabels fills in captions from a resource manager by
 * matching the parent's private toolbar command fields to resource keys.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// ValbeZa ToolbarCommand Class
    /// </summary>
    public class ToolbarCommand : CommandBase
    {
        /// <summary>
        /// Holds the last caption set through Text. The getter returns this field, not
        /// CommandProperties.Text, so a caption that came in through the properties constructor
        /// reads as null here.
        /// </summary>
        private string _text;

        [Browsable(true)]
        [Localizable(true)]
        public string Text
        {
            set
            {
                // Writes both copies so the displayed caption and the stored one agree.
                _text = this.CommandProperties.Text = value;
            }
            get
            {
                return this._text;
            }
        }

        public ToolbarCommand()
        {
        }

        public ToolbarCommand(NCommandProperties props)
            : base(props)
        {
        }

        /// <summary>
        /// A command with the given caption (none when null) that reports its use as <paramref name="eventType"/>.
        /// </summary>
        public ToolbarCommand(string text, EventType eventType)
        {
            if (text != null)
                Text = text;
            EventType = eventType;
        }

        public EventType EventType { get; private set; }

        /// <summary>
        /// Raised when an item of the list this command hosts (its <see cref="EmbedObject"/>) is picked.
        /// </summary>
        public event CommandEventHandler ItemChanged;

        /// <summary>
        /// The hosted control; a hosted combo box raises <see cref="ItemChanged"/> when an item is picked in it.
        /// </summary>
        public override object EmbedObject
        {
            get { return base.EmbedObject; }
            set
            {
                // Unhooks the previous combo box before the swap. A replaced box then stops
                // raising ItemChanged, and assigning the same box twice leaves only one
                // subscription.
                var oldBox = base.EmbedObject as System.Windows.Forms.ComboBox;
                if (oldBox != null)
                    oldBox.SelectionChangeCommitted -= OnEmbeddedItemPicked;
                base.EmbedObject = value;
                var box = value as System.Windows.Forms.ComboBox;
                if (box != null)
                    box.SelectionChangeCommitted += OnEmbeddedItemPicked;
            }
        }

        private void OnEmbeddedItemPicked(object sender, EventArgs e)
        {
            // Set before raising the event, so handlers reading CommandParameter see
            // ListItemClicked whatever this command's own EventType is.
            CommandParameter = EventType.ListItemClicked;
            ItemChanged?.Invoke(this, new CommandEventArgs(this));
        }

        protected override NCommand CloneForPendant(NCommand from)
        {
            return new ToolbarCommand();
        }

        protected override void OnClick()
        {
            base.OnClick();
        }

        public static void InitializeToolbarLabels(ComponentResourceManager resourceManager, object parentControl)
        {
            var type = parentControl.GetType();

            // Each matching field must hold a ToolbarCommand, because the direct cast throws on
            // any other type. Null fields are dropped by the next step.
            var ourToolbarCommands = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where((x) => x.Name.StartsWith("toolbarCommand") || x.Name.StartsWith("toolbarFixed"))
                .Select((x) => new Tuple<string, ToolbarCommand>(x.Name, (ToolbarCommand)x.GetValue(parentControl)))
                .Where((x) => x.Item2 != null)
                .Select((x) => new { Name = x.Item1.Replace("toolbarCommand", "").Replace("toolbarFixed", ""), Control = x.Item2 });

            foreach (var ourToolbarCommand in ourToolbarCommands)
            {
                var resxMatch = resourceManager?.GetString(ourToolbarCommand.Name);

                // A null resource manager or a missing key leaves the caption unchanged.
                if (resxMatch != null)
                    ourToolbarCommand.Control.Text = resxMatch;
            }
        } // Init ToolbarLabels

    }
}
