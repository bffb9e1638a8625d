using ValbeZa.Plugins.Features;

namespace ValbeZa.FinancialCalendars
{
    /// <summary>
    /// The named features a plug-in can require; each is available to every edition.
    /// </summary>
    internal static class Features
    {
        public static readonly IFeature WinForms = new NamedFeature("WinForms");
        public static readonly IFeature DataPointAspectAsClassW = new NamedFeature("DataPointAspectAsClassW");
        public static readonly IFeature CustomizableWorkspaceItemsW = new NamedFeature("CustomizableWorkspaceItemsW");
        public static readonly IFeature TwoWayEventDispatching = new NamedFeature("TwoWayEventDispatching");

        private sealed class NamedFeature : FeatureBase
        {
            private readonly string _name;

            public NamedFeature(string name)
            {
                _name = name;
            }

            public override string Name { get { return _name; } }

            public override bool IsAvailable { get { return true; } }
        }
    }
}
