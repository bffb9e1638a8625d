/*
 * Declares a sealed column type on SimplyStandartColumnBase with just an OnInit override that does
 * nothing and a DisplayName of null.
 */
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API
{
    [DescriptionLocalized(nameof(Resources.Str_InstrumentTypeColumn_Description), typeof(Resources))]
    public sealed class InstrumentTypeColumn : SimplyStandartColumnBase
    {
        protected override void OnInit()
        {
        }

        public override string DisplayName => null;
    }
}
