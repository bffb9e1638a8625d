using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.Attributes
{
    /// <summary>
    /// Description read from a Resources class by its key.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DescriptionLocalizedAttribute : DescriptionAttribute
    {
        private readonly Type _resourceType;

        public DescriptionLocalizedAttribute(string resourceKey, Type resourceType)
            : base(resourceKey)
        {
            _resourceType = resourceType;
        }

        public override string Description
        {
            get { return LocalizedResource.GetString(_resourceType, DescriptionValue); }
        }
    }
}
