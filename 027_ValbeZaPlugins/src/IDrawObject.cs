namespace ValbeZa.Plugins
{
    using System;

    /// <summary>
    /// Represents interface for object that draws chart which are submitted in script.
    /// </summary>
    public interface IDrawObject
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Gets the tag.
        /// </summary>
        /// <value>The tag.</value>
        string Tag { get; }

        /// <summary>
        /// Gets the type of the draw.
        /// </summary>
        /// <value>The type of the draw.</value>
        DrawType DrawType { get; }

        /// <summary>
        /// Gets a value indicating whether user draw is used.
        /// </summary>
        /// <value><c>true</c> if user draw; otherwise, <c>false</c>.</value>
        [Obsolete("Do not use it because indicator can access to own drawings and this property always return false")]
        bool UserDraw { get; }

        /// <summary>
        /// IsAutoAdjustableScale includes the object in the chart's automatic price scaling; the
        /// other flags control user locking, removal and editing.
        /// </summary>
        bool IsAutoAdjustableScale { get; set; }

        bool IsLocked { get; set; }

        bool IsRemovable { get; set; }

        bool IsEditable { get; set; }
    }
}
