/*
 * Declares a sealed column type on SimplyStandartColumnBase whose only members are an empty OnInit
 * override and a DisplayName that yields null.
 */
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API
{
    [DescriptionLocalized(nameof(Resources.Str_InstrumentNameColumn_Description), typeof(Resources))]
    public sealed class InstrumentNameColumn : SimplyStandartColumnBase
    {
        protected override void OnInit()
        {
        }

        public override string DisplayName => null;
    }
}
