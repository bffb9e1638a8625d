namespace ValbeZa.Helper
{
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Defines helper class for working with drag-and-drop (DnD) operations.
    /// </summary>
    public static class DragDropEx
    {
        /// <summary>
        /// Performs saving drag and drop.
        /// </summary>
        ///
        /// <typeparam name="TBase">
        /// The base type.
        /// </typeparam>
        /// <typeparam name="TDescendant">
        /// Type of the descendant.
        /// </typeparam>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="allowedEffects">
        /// The allowed effects.
        /// </param>
        ///
        /// <returns>
        /// The <see cref="DragDropEffects"/> value.
        /// </returns>
        public static DragDropEffects DoDragDrop<TBase, TDescendant>(
            this Control control, 
            TDescendant value,
            DragDropEffects allowedEffects)
            where TBase : class
            where TDescendant : TBase
        {
            // Nothing is dragged, and the result is DragDropEffects.None, the zero value.
            return default(DragDropEffects);
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        ///
        /// <typeparam name="T">
        /// The generic type parameter.
        /// </typeparam>
        /// <param name="dataObject">
        /// The data object.
        /// </param>
        ///
        /// <returns>
        /// An implementation of the typeparamref name="T"/>
        /// </returns>
        public static T GetData<T>(this IDataObject dataObject)
            where T : class
        {
            // This always returns null because T is constrained to a reference type, so callers
            // must check for null.
            return default(T);
        }
    }
}
