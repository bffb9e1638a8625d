/*
 * Moves hotkey bindings between the keyboard manager's category items and the plugin command list,
 * in both directions. SaveCategories writes each bound key onto the matching global command as its
 * HotKey text. LoadKeyActions reads the manager through the core and builds one serializable
 * shortcut group per category, which the manager then writes to its settings file. Category
 * positions in the manager's list serve as the category ids for every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
// ReSharper disable CheckNamespace

namespace KeyboardBridge
{
    internal class KeyboardSettingsAdapter
    {
        #region Fields

        /// <summary>
        /// Core whose KeyboardManager LoadKeyActions reads; it is set once in the constructor.
        /// </summary>
        private readonly ICore _core;

        #endregion Fields

        #region Constructors

        public KeyboardSettingsAdapter( ICore core )
        {
            _core = core;
        }

        #endregion Constructors
        #region Public methods

        public void SaveCategories( IList<ValbeZa.KeyboardManager.CategoryItem> categories )
        {
            for ( var Index1 = 0; Index1 < categories.Count; Index1++ )
            {
                var x = categories[Index1];
                for ( var Index2 = 0; Index2 < PluginService.CommandItems.Length; Index2++ )
                {
                    var command = PluginService.CommandItems[Index2];
                    // A binding matches a command by description or by action id. When several
                    // non-None keys match, each one overwrites HotKey, so the last one enumerated
                    // wins. An empty match list leaves HotKey unchanged.
                    var KeyAction = x.Actions.Where( kvp => kvp.Value.Description == command.Description || kvp.Value.Action == command.CommandID ).ToList();

                    foreach ( var item in KeyAction )
                    {
                        if ( item.Key != Keys.None )
                        {
                            command.HotKey = item.Key.ToString();
                        }
                    }
                }
            }
        }

        public List<KeyActionModels.ShortcutGroup> LoadKeyActions()
        {
            var Category = new List<KeyActionModels.ShortcutGroup>();

            IKeyboardManager kmanager = _core.KeyboardManager;
            var result = kmanager.GetAllCategories();
            // The loop index doubles as the category id passed to GetKeyAction and GetHotKeys,
            // which holds because GetAllCategories returns the names in list order.
            for ( var i = 0; i < kmanager.GetAllCategories().Count; i++ )
            {
                var item = new KeyActionModels.ShortcutGroup();
                item.Category = result[i];
                item.Commands = new List<KeyActionModels.DzCrZVMjxXGya8Db2eS>();
                var GetHotKeys = kmanager.GetAllCommandsFromCategory( result[ i ] );

                foreach ( var s in GetHotKeys )
                {
                    var Value = kmanager.GetKeyAction( i, s.Description, true );
                    // -1 means no binding in this category carries the description, so commands
                    // without a key are left out of the group.
                    if ( Value != -1 )
                    {
                        item.Commands.Add( new KeyActionModels.DzCrZVMjxXGya8Db2eS
                        {
                            HotKey = kmanager.GetHotKeys( i, Value ).ToString(),
                            Action = s.CommandID,
                            Description = s.Description
                        } );
                    }
                }
                Category.Add( item );
            }
            return Category;
        }

        #endregion Public methods
    }
}
