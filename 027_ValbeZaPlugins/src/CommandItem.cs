#region namespaces

using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>   Eintrag in der Commands-Liste. </summary>
    public class CommandItem
    {
        /// <summary>   Gets or sets the key. </summary>
        /// <value> The key. </value>
        public Keys Key
        {
            get { return keys; }
            set { keys = value; }
        }
        /// <summary>   Gets or sets the action. </summary>
        /// <value> The action. </value>
        public int Action
        {
            get { return action; }
            set { action = value; }
        }
        /// <summary>   Gets or sets the description. </summary>
        /// <value> The description. </value>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>   The category (module) whose command this is. </summary>
        public string ModuleName { get; set; }
        /// <summary>   The command's number: its action. </summary>
        public int CommandID
        {
            get { return action; }
            set { action = value; }
        }
        /// <summary>   The hot key's text. </summary>
        public string HotKey { get; set; }
        /// <summary>   Initializes a new instance of the CommandItem class. </summary>
        public CommandItem()
        { }
        /// <summary>   Initializes a new instance of the CommandItem class. </summary>
        /// <param name="key">          The key. </param>
        /// <param name="action">       The action. </param>
        /// <param name="description">  The description. </param>
        public CommandItem(Keys key, int action, string description)
        {
            this.keys = key;
            this.action = action;
            this.description = description;
        }
        /// <summary>   Gets the hash code for this object. </summary>
        /// <returns>   The hash code for this object. </returns>
        public override int GetHashCode()
        {
            return keys.GetHashCode() ^ action ^ (description != null ? description.GetHashCode() : 0);
        }
        /// <summary>   Bestimnmt ob ein Objekt mit diesem Object identisch ist. </summary>
        /// <returns>   True wenn gleich, false wenn nicht. </returns>
        public override bool Equals(object obj)
        {
            var other = obj as CommandItem;
            return other != null && other.keys == keys && other.action == action && other.description == description;
        }
        /// <summary>   Die Keys der Aktion. </summary>
        private Keys keys;
        /// <summary>   Aktion lt. Liste AiStart. </summary>
        private int action;
        /// <summary>   Ein erklärender String. </summary>
        private string description;
    }
}
#endregion // namespaces
