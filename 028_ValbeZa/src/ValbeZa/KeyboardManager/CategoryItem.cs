/*
 * Holds one keyboard category: its name, the current key-to-action bindings, and the default key
 * for each action, which RestoreDefaultSettings copies back into Actions.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;
// ReSharper disable CheckNamespace

namespace ValbeZa.KeyboardManager
{
    public class CategoryItem
    {
        #region Properties

        public string Category;

        /// <summary>
        /// Keyed by key, so within a category each key maps to at most one action.
        /// </summary>
        public readonly Dictionary<Keys, KeyAction> Actions;

        public readonly Dictionary<KeyAction, Keys> DefaultCommands;

        #endregion Properties

        #region Constructors

        public CategoryItem(string category)
        {
            Category = category;
            Actions = new Dictionary<Keys, KeyAction>();
            DefaultCommands = new Dictionary<KeyAction, Keys>();
        }

        #endregion Constructors
    }
}
