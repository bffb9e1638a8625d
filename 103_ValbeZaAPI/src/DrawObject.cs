using System.Xml.Serialization;

namespace ValbeZa.API
{
    /// <summary>
    /// Base for chart drawing objects. Tag and ObjectType are plain settable properties, so nothing
    /// here keeps tags unique or checks them.
    /// </summary>
    internal abstract class DrawObject
    {
        #region Internal Properties

        /// <summary>
        /// Gets or sets the unique identifier for this object. Useful if there
        /// is a need to later identifier any particular object. Typically
        /// set at the time of object instantiation.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Gets the correct DrawObjectType for the object
        /// </summary>
        public DrawObjectType ObjectType { get; set; }

        #endregion
    }
}
