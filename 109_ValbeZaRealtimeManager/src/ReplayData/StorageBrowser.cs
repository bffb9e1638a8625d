using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>A database file of the replay storage.</summary>
    internal sealed class StorageItem
    {
        public StorageItem(string name)
        {
            Name = name;
        }

        /// <summary>The file's full path.</summary>
        public string Name { get; }

        public override string ToString()
        {
            return Path.GetFileName(Name);
        }
    }

    /// <summary>
    /// Lists the files of a storage folder that match a pattern; a double click or Open picks one,
    /// and the browser closes.
    /// </summary>
    internal sealed class StorageBrowser : Panel
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public StorageBrowser(string storage, string pattern)
        {
            Dock = DockStyle.Fill;
            var open = new Button { Text = "Open", Dock = DockStyle.Bottom };
            var close = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(open);
            Controls.Add(close);
            if (Directory.Exists(storage))
                list.Items.AddRange(Directory.GetFiles(storage, pattern).OrderBy(f => f).Select(f => (object)new StorageItem(f)).ToArray());
            list.DoubleClick += (s, e) => Select();
            open.Click += (s, e) => Select();
            close.Click += (s, e) => Dispose();
        }

        public object SelectedItem
        {
            get { return list.SelectedItem; }
        }

        public event EventHandler StorageItemSelected;

        private new void Select()
        {
            if (list.SelectedItem == null)
                return;
            StorageItemSelected?.Invoke(this, EventArgs.Empty);
            Dispose();
        }
    }
}
