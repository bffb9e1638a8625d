using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.Attributes
{
    /// <summary>
    /// Display name read from a Resources class by its key.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DisplayNameLocalizedAttribute : DisplayNameAttribute
    {
        private readonly Type _resourceType;

        public DisplayNameLocalizedAttribute(string resourceKey, Type resourceType)
            : base(resourceKey)
        {
            _resourceType = resourceType;
        }

        public override string DisplayName
        {
            get { return LocalizedResource.GetString(_resourceType, DisplayNameValue); }
        }
    }
}
