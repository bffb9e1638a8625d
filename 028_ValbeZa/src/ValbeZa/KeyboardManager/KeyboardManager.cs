/*
 * Keyboard manager plugin that keeps hotkey bindings per category and persists them to hotkeys.xml
 * in the config directory. Categories live in a list and are addressed by their index, which
 * RegisterKeyboardCategory hands out. Plugins register their defaults through SetKeyAction, while
 * Load reads the saved bindings from the file over whatever is registered. ChangeKeyAction,
 * RestoreDefaultSettings and RemoveKeyAction by key rewrite the whole file after each change,
 * building its content through the bridge adapter from the core's keyboard manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;
using System.IO;
using System.Xml.Serialization;

namespace ValbeZa.KeyboardManager
{
    public class KeyboardManager : PluginBaseImpl, IKeyboardManager
    {
        #region Fields

        internal static readonly Guid PluginIdValue;
        /// <summary>
        /// A category's id is its position in this list. Entries are only ever appended, so ids
        /// already handed out stay valid.
        /// </summary>
        private readonly List<CategoryItem> _categories;

        private List<KeyActionModels.ShortcutGroup> _shortcutGroups;
        private KeyboardBridge.KeyboardSettingsAdapter _settingsAdapter;

        #endregion Fields

        #region Properties

        internal IList<CategoryItem> Categories
        {
            get { return _categories; }
        }

        private KeyboardBridge.KeyboardSettingsAdapter SettingsAdapter
        {
            get
            {
                return _settingsAdapter;
            }
        }

        public override Guid Id
        {
            get { return PluginIdValue; }
        }

        public override string Name
        {
            get { return strings.MsgKeyboardManagerName; }
        }

        public override string Description
        {
            get { return strings.MsgKeyboardManagerDescription; }
        }

        #endregion Properties

        #region Public methods

        public override IFeature[] GetRequiredFeatures()
        {
            return
                new IFeature[]
                {
                    new CustomFeatures.AvailableFeature()
                };
        }

        /// <summary>
        /// The base load runs before the saved bindings are read.
        /// </summary>
        public override void Load()
        {
            DebugAssist.NotifyUser(() =>
            {
                base.Load();
                LoadKeyBoardSetting();
            });
        }

        public override void PreLoad()
        {
            base.PreLoad();
        }

        public int RegisterKeyboardCategory( string category )
        {
            // Names stay unique: an existing name returns its index, and a new one is appended and
            // gets index Count - 1, for example 2 when two categories already exist.
            var Index = _categories.FindIndex( i => i.Category == category );
            if ( Index == -1 )
            {
                _categories.Add( new CategoryItem( category ) );
                return _categories.Count - 1;
            }
            return Index;
        }

        public int GetKeyboardCategoryId( string category )
        {
            // Single throws when the name is not registered; because RegisterKeyboardCategory
            // keeps names unique, there is at most one match.
            return _categories.Select( ( a, index ) => new { Item = a, Index = index } )
                .Single( x => x.Item.Category == category ).Index;
        }

        public IList<string> GetAllCategories()
        {
            return _categories.Select( a => a.Category ).ToArray();
        }

        public IList<CommandItem> GetAllCommandsFromCategory( string category )
        {
            return PluginService.CommandItems.Where( p => p.ModuleName == category ).ToList();
        }

        public Keys GetHotKeys( int category, int action )
        {
            // If no binding has the action, FirstOrDefault yields a default pair whose Key is
            // Keys.None. With several bindings, the first one enumerated is returned.
            return _categories[category].Actions.FirstOrDefault( a => a.Value.Action == action ).Key;
        }

        public void SaveKeyBoardSetting()
        {
            XmlSerializer xml = new XmlSerializer(typeof(List<KeyActionModels.ShortcutGroup>));
            string configFolder = IOTools.CreateConfigDirectoryWhenNeeded();
            string hotKeyPath = Path.Combine(configFolder, "hotkeys.xml");
            // FileMode.Create truncates an existing file, so the file holds only the groups built
            // below.
            using (FileStream fs = new FileStream(hotKeyPath, FileMode.Create))
            {
                KeyboardBridge.KeyboardSettingsAdapter adapter = new KeyboardBridge.KeyboardSettingsAdapter(Core);
                List<KeyActionModels.ShortcutGroup> groups = adapter.LoadKeyActions();
                xml.Serialize(fs, groups);
            }
        }

        public void LoadKeyBoardSetting()
        {
            XmlSerializer xml = new XmlSerializer(typeof(List<KeyActionModels.ShortcutGroup>), new Type[] { typeof(Keys) });
            string configFolder = IOTools.CreateConfigDirectoryWhenNeeded();
            string hotKeyPath = Path.Combine(configFolder, "hotkeys.xml");

            // With no saved file, the registered defaults stay in effect.
            if (!File.Exists(hotKeyPath))
                return;

            using (FileStream fs = new FileStream(hotKeyPath, FileMode.Open))
            {
                List<KeyActionModels.ShortcutGroup> groups = (List<KeyActionModels.ShortcutGroup>)xml.Deserialize(fs);
                foreach (var setting in groups)
                {
                    if (setting == null || setting.Commands == null)
                        continue;

                    foreach (var cmd in setting.Commands)
                    {
                        if (cmd == null || cmd.HotKey == null)
                            continue;

                        Keys Keys;
                        // HotKey holds Keys.ToString() text, for example Control+C as "C,
                        // Control", which TryParse reads back. Text that cannot be parsed, and
                        // None, are skipped.
                        if (!Enum.TryParse(cmd.HotKey, out Keys) || Keys == Keys.None)
                            continue;

                        // Unknown category names are registered here, and the indexer overwrites
                        // any action already on the key.
                        _categories[RegisterKeyboardCategory(setting.Category)].Actions[Keys] = new KeyAction(cmd.Action, cmd.Description);
                    }
                }
            }
        }

        public void SetKeyAction( int category, Keys keys, int action, string description )
        {
            // None and -1 are ignored, so they enter neither the defaults nor the bindings.
            if ( keys == Keys.None )
                return;

            if ( action == -1 )
            {
                Log.Error( "KeyboardManager:SetKeyAction: action == -1", "Core", nameof(SetKeyAction), 100);
                return;
            }
            // The default is recorded on every call, but an existing binding on the key in this
            // category is kept rather than replaced.
            _categories[ category ].DefaultCommands[ new KeyAction( action, description ) ] = keys;
            if ( _categories[ category ].Actions.ContainsKey( keys ) )
                return;

            _categories[ category ].Actions.Add( keys, new KeyAction( action, description ) );
        }

        private bool TryFindConflictingKeyAction( Keys keys, int action, out CategoryItem categoryItem, out KeyAction keyAction )
        {
            foreach ( var item in _categories )
            {
                // Only a binding to a different action counts as a conflict; the same key already
                // bound to this action, in any category, is not one. The first category in list
                // order is reported.
                if ( item.Actions.ContainsKey( keys ) && item.Actions[ keys ].Action != action )
                {
                    categoryItem = item;
                    keyAction = item.Actions[ keys ];
                    return true;
                }
            }
            categoryItem = null;
            keyAction = null;
            return false;
        }

        public void ChangeKeyAction(
            int category,
            Keys keys,
            int action,
            string description,
            bool checkDuplicates )
        {
            CategoryItem categoryItem;
            KeyAction keyAction;
            // With the check on, the user is asked whether to take the key from the conflicting
            // action. Answering No leaves everything unchanged and nothing is saved.
            if ( checkDuplicates && TryFindConflictingKeyAction( keys, action, out categoryItem, out keyAction ) )
            {
                var name = categoryItem.Category;
                var exist = @"Bereits vergeben: Kategorie: " + name + ", Aktion: " + keyAction.Description;
                if ( MessageBox.Show(
                    @"Tastenkombination: """ + keys + @""" ist " + exist + @".    Überschreiben?",
                    "KeyboardManager",
                    MessageBoxButtons.YesNo ) == DialogResult.No )
                    return;

                // Removes every key of the conflicting action in its category, not only this key;
                // the save happens below.
                RemoveKeyAction( _categories.IndexOf( categoryItem ), keyAction.Action );
            }

            // Any action already on the key in the target category is replaced.
            _categories[ category ].Actions[ keys ] = new KeyAction( action, description );
            SaveKeyBoardSetting();
        }

        public void RemoveKeyAction( int category, Keys keys )
        {
            _categories[ category ].Actions.Remove( keys );
            SaveKeyBoardSetting();
        }

        /// <summary>
        /// Does not save; ChangeKeyAction saves after calling it.
        /// </summary>
        public void RemoveKeyAction( int category, int keyActionId )
        {
            var categoryItem = _categories[category];
            // The matches are copied to a list first because the dictionary cannot be changed
            // while it is being enumerated.
            var keyActions = categoryItem.Actions.Where( p => p.Value.Action == keyActionId ).ToList();

            foreach(var item in keyActions)
            {
                categoryItem.Actions.Remove(item.Key);
            }
        }

        public void RestoreDefaultSettings( string category )
        {
            // An unknown name is registered first, so it ends up with no bindings.
            var Category = _categories[ RegisterKeyboardCategory( category ) ];
            Category.Actions.Clear();
            foreach ( var Action in Category.DefaultCommands )
            {
                // A default key taken by two default actions keeps the first, as SetKeyAction does.
                if ( !Category.Actions.ContainsKey( Action.Value ) )
                    Category.Actions.Add( Action.Value, Action.Key );
            }
            SaveKeyBoardSetting();
        }

        public int GetKeyAction( int category, Keys keys )
        {
            return _categories[category].Actions.ContainsKey(keys) ? _categories[category].Actions[keys].Action : -1;
        }

        public string GetKeyDescription(int category, Keys keys)
        {
            // A key with no binding gives an empty description.
            return _categories[category].Actions.ContainsKey(keys) ? _categories[category].Actions[keys].Description : string.Empty;
        }

        public int GetKeyAction( int category, string description, bool onlyRegistered )
        {
            // With onlyRegistered false, the id comes from the plugin command list by category
            // name and description, whether or not a key is bound. Otherwise it comes from the
            // category's bound actions.
            if ( !onlyRegistered )
            {
                // find by modulename and description from the CommandItem list
                var command = PluginService.Commands.SingleOrDefault( p => p.ModuleName == GetAllCategories()[ category ] && p.Description == description );
                return command != null ? command.CommandID : -1;
            }
            else
            {
                var categoryItem = _categories[category];
                // At most one binding may carry the description, since SingleOrDefault throws on
                // more. With none, the default pair's null Value leads to -1.
                var KeyAction = categoryItem.Actions.SingleOrDefault(a => a.Value.Description == description);
                if (KeyAction.Value != null)
                {
                    return KeyAction.Value.Action;
                }

                return -1;


            }
        }

        #endregion Public methods



        #region Constructors

        /// <summary>
        /// The plugin id is fixed for the type, so Id returns the same value for every instance.
        /// </summary>
        static KeyboardManager()
        {
            PluginIdValue = new Guid( "9555E9E9-EB9E-4ce3-85C4-7D7B4115AEC1" );
        }

        public KeyboardManager()
        {
            _categories = new List<CategoryItem>();
            _shortcutGroups = new List<KeyActionModels.ShortcutGroup>();
        }

        #endregion Constructors
    }
}
