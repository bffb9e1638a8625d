using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.Attributes
{
    /// <summary>
    /// Display name of an enum value, given as text or as a key of a Resources class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type _resourceType;

        public EnumDisplayNameAttribute(string displayName)
            : base(displayName)
        {
        }

        public EnumDisplayNameAttribute(string resourceKey, Type resourceType)
            : base(resourceKey)
        {
            _resourceType = resourceType;
        }

        public override string DisplayName
        {
            get { return _resourceType == null ? DisplayNameValue : LocalizedResource.GetString(_resourceType, DisplayNameValue); }
        }
    }
}
