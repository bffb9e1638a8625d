using System;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Shared data provider category
    /// </summary>
    public struct SharedDataProviderCategory : IEquatable<SharedDataProviderCategory>
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Display name
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// ImgIndex for UI types
        /// </summary>
        public int ImgIndex { get; }

        /// <summary>
        /// Identifier of UI Component
        /// </summary>
        public string UiTypeId { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="displayName"></param>
        /// <param name="uiComponentTypeId"></param>
        /// <param name="imgIndex"></param>
        public SharedDataProviderCategory(string id, string displayName, string uiComponentTypeId, int imgIndex = -1)
        {
            Id = id;
            DisplayName = displayName;
            ImgIndex = imgIndex;
            UiTypeId = uiComponentTypeId;
        }

        /// <summary>
        /// Equal to another instance
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(SharedDataProviderCategory other)
        {
            // ImgIndex is left out of equality, so two categories that differ only in image index
            // compare equal and must hash alike.
            return string.Equals(Id, other.Id) && string.Equals(DisplayName, other.DisplayName) &&
                   UiTypeId == other.UiTypeId;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Overflow in the multiply is expected and wraps; unchecked keeps it from throwing
            // under a checked build.
            unchecked
            {
                // Null fields hash as zero so a default struct, whose strings are all null, can
                // still be hashed.
                int hashCode = (Id != null ? Id.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (DisplayName != null ? DisplayName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (UiTypeId != null ? UiTypeId.GetHashCode() : 0);

                return hashCode;
            }
        }

        /// <summary>
        /// Equals override
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // A boxed category is unboxed and compared by value; any other type, or null, is
            // unequal.
            return obj is SharedDataProviderCategory && Equals((SharedDataProviderCategory) obj);
        }

        /// <summary>
        /// To string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null for a default instance, since DisplayName is then unset.
            return DisplayName;
        }
    }
}
