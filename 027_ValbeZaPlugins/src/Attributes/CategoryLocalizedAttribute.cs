using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.Attributes
{
    /// <summary>
    /// Category read from a Resources class by its key.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class CategoryLocalizedAttribute : CategoryAttribute
    {
        private readonly Type _resourceType;

        public CategoryLocalizedAttribute(string resourceKey, Type resourceType)
            : base(resourceKey)
        {
            _resourceType = resourceType;
        }

        protected override string GetLocalizedString(string value)
        {
            return LocalizedResource.GetString(_resourceType, value);
        }
    }
}
