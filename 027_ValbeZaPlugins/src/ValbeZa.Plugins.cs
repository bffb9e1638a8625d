using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Creates, finds and deletes toolbar items by their numeric Id.
    /// </summary>
    public interface IToolbarManager
	{
        /// <summary>
        /// Command and isSeparator are optional, so a plain call creates an entry with no command
        /// that is not a separator.
        /// </summary>
        IToolbarItem CreateToolbarItem (IToolbarItem parent, int position, string name, Command command = null, bool isSeparator = false);
        IToolbarItem GetToolbarItemById(int id);
        void DeleteToolbarItem(int id);
        void DeleteAllSubItems(IToolbarItem toolItem);
        /// <summary>
        /// Same as the overload above, but the items in exceptList are kept.
        /// </summary>
        void DeleteAllSubItems(IToolbarItem toolItem, IToolbarItem[] exceptList);
        /// <summary>
        /// A drop-down item under parent (the toolbar itself when null) that the manager keeps until it is deleted.
        /// </summary>
        IToolbarItem AddManagedDropDownItem(IToolbarItem parent, string name, string tooltip, System.Drawing.Image image, Command command, IToolbarItem[] subItems, bool isVisible);
    }    
}
