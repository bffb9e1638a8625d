using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    /// <summary>
    /// Represents AlroniaSpace Category in XML ValbeZa.Plugins.User.config file.
    /// </summary>
    /// <remarks>
    /// XML Schema:
    ///
    ///     &lt;category
    ///             name="category-display-name"
    ///             id="category-id"
    ///             supportemail="contact-email"
    ///             needSendData="only-for-onlyone-category"
    ///         /&gt;
    ///
    /// </remarks>
    public class Category
    {
        #region XML Attributes

        /// <summary>
        /// Gets or sets the display name of the category.
        /// </summary>
        /// <remarks>
        /// Used as label in AlroniaSpace
        /// </remarks>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets support email.
        /// </summary>
        [XmlAttribute("supportemail")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the ID of the category.
        /// </summary>
        /// <remarks>
        /// This id should be used when saving objects.
        /// </remarks>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [need to send data].
        /// </summary>
        [XmlAttribute("needSendData")]
        public bool NeedToSendData { get; set; } = true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Category" /> class.
        /// </summary>
        public Category()
        {
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString() { return Name; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Category" /> class.
        /// </summary>
        public Category(string id, string name, string email, bool needToSendData)
        {
            // The XML serializer uses the parameterless constructor and the property initializer,
            // so a missing needSendData attribute reads as true; this constructor always sets it
            // explicitly.
            Id = id;
            Name = name;
            Email = email;
            // Values are stored as given, with no null or empty check on id, name or email.
            NeedToSendData = needToSendData;
        }
    }
}
