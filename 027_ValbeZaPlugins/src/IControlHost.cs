namespace ValbeZa.Plugins
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Represents interface for control host that will contains any IControl implemented instance.
    /// </summary>
    public interface IControlHost : IDisposable
    {
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        string Text { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is window.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is window; otherwise, <c>false</c>.
        /// </value>
        bool IsWindow { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        bool IsValid { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        bool IsActive { get; }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>The icon.</value>
        Icon Icon { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IControlHost"/> can activate.
        /// </summary>
        /// <value><c>true</c> if can activate; otherwise, <c>false</c>.</value>
        bool CanActivate { get; }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        void Activate();

        /// <summary>
        /// Closes this instance.
        /// </summary>
        void Close();
    }
}
