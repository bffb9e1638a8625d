/*
 * Pairs a command id with its description. Equality covers both fields, so instances can serve as
 * dictionary keys, as in DefaultCommands, where a second new KeyAction(5, "Copy") replaces the
 * first entry.
 */
using System.Windows.Forms;
// ReSharper disable CheckNamespace

namespace ValbeZa.KeyboardManager
{
    public class KeyAction
    {
        #region Properties

        public int Action { get; set; }

        public string Description { get; set; }

        #endregion Properties

        #region Constructors

        public KeyAction(int action, string description)
        {
            Action = action;
            Description = description;
        }

        #endregion Constructors

        #region Public methods

        public override int GetHashCode()
        {
            // Equal objects give equal hashes because both methods use the same two fields; a null
            // description adds 0.
            return Action.GetHashCode() ^ (Description != null ? Description.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            var other = obj as KeyAction;
            return other != null && other.Action == Action && other.Description == Description;
        }

        #endregion Public methods
    }
}
