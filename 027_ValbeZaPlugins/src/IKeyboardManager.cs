using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Plugins
{
    public interface IKeyboardManager : IPlugin
    {
        /// <summary>
        /// Returns an int id; all later calls refer to the category by that id, not by name.
        /// </summary>
        int RegisterKeyboardCategory(string category);

        /// <summary>
        /// Looks up the id of an already registered category by its name.
        /// </summary>
        int GetKeyboardCategoryId(string category);

        IList<string> GetAllCategories();

        /// <summary>
        /// Takes the category name, whereas the key-action methods take its int id.
        /// </summary>
        IList<CommandItem> GetAllCommandsFromCategory(string category);
        /// <summary>
        /// Saves the current keyboard settings to file
        /// </summary>
        void SaveKeyBoardSetting();
        /// <summary>
        /// Restores all settings for the given category to their default values
        /// </summary>
        void RestoreDefaultSettings(string category);
        /// <summary>
        /// Change the key action for the given keys and the given category.
        /// </summary>
        void ChangeKeyAction(int category, Keys keys, int action, string description, bool checkDuplicates);
        /// <summary>
        /// removes the given keys from this category
        /// </summary>
        void RemoveKeyAction(int category, Keys keys);
        /// <summary>
        /// Removes the action from the keyboard setting for the given category
        /// </summary>
        void RemoveKeyAction(int category, int keyActionId);
        /// <summary>
        /// Set the given action for the keyboard setting with the given category
        /// </summary>
        void SetKeyAction(int category, Keys keys, int action, string description);
        /// <summary>
        /// Returns the associated action for the keyboard setting with the given category
        /// </summary>
        int GetKeyAction(int category, Keys keys);
        /// <summary>
        /// Returns the hotkeys that are associated with the given action for the given category
        /// </summary>
        Keys GetHotKeys(int category, int action);
        /// <summary>
        /// Returns the description that is associated with the setting for the given
        /// category and keys
        /// </summary>
        string GetKeyDescription(int category, Keys keys);
        /// <summary>
        /// Return the id that describes the keyaction with the given description. If there
        /// is no action with the given description, 0 (Keys.None) will be returned
        /// </summary>
        int GetKeyAction(int category, string description, bool onlyRegistered);
    }
}
