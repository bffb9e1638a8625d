using System;
using System.Globalization;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Tree nodes that stand for an item: the node carries the item in its Tag and is named by the
    /// item's member that the tree shows.
    /// </summary>
    public static class LinkedNodeExtensions
    {
        /// <summary>
        /// A node for <paramref name="item"/>, its text and name the value of <paramref name="textMember"/>
        /// (the item's own text when it has no such member).
        /// </summary>
        public static NTreeNode GetAsLinkedNode<T>(this T item, string textMember)
        {
            var property = string.IsNullOrEmpty(textMember) ? null : item?.GetType().GetProperty(textMember);
            var text = Convert.ToString(property != null ? property.GetValue(item) : item, CultureInfo.CurrentCulture);
            return new NTreeNode(text) { Name = text, Tag = item };
        }

        /// <summary>
        /// The item a node stands for; null for no node or a node of another kind.
        /// </summary>
        public static T GetItemFromNode<T>(this NTreeNode node) where T : class
        {
            return node?.Tag as T;
        }

        /// <summary>
        /// A value's text in the invariant culture (an enum's name).
        /// </summary>
        public static string ToStringInvariant<T>(this T value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Names of the events the instrument pickers pass on.
    /// </summary>
    public static class IEvent
    {
        public static class AdditionalAPIMethods
        {
            /// <summary>
            /// The trade data of an instrument has been subscribed; the event carries the instrument.
            /// </summary>
            public const string DistrikeTradeDataSubscribed = "DistrikeTradeDataSubscribed";
        }
    }
}
