using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorsUpdateStrategies;

namespace ValbeZa.Plugins.MoneyHandler
{
    /// <summary>
    /// The process-wide money-handler settings: the currency-factors update strategy in force, the factor provider
    /// it creates, and the default currency. Until a plug-in installs its own strategy, the provider is the core's.
    /// </summary>
    public sealed class MoneyHandlerSettings
    {
        private static MoneyHandlerSettings _instance;
        private ICurrenciesFactorProvider _factorProvider;

        public MoneyHandlerSettings(ICurrenciesFactorsUpdateStrategy factorsUpdateStrategy, Currencies defaultCurrency)
        {
            FactorsUpdateStrategy = factorsUpdateStrategy;
            DefaultCurrency = defaultCurrency;
        }

        public static MoneyHandlerSettings Instance => _instance ?? (_instance = new MoneyHandlerSettings(null, Currencies.USD));

        public ICurrenciesFactorsUpdateStrategy FactorsUpdateStrategy { get; }

        public Currencies DefaultCurrency { get; }

        public ICurrenciesFactorProvider FactorProvider =>
            _factorProvider ?? (_factorProvider = FactorsUpdateStrategy?.CreateAndInitProvider() ?? CoreInstanse.Current?.CurrenciesFactorsProvider);

        /// <summary>
        /// Puts the given settings in force; with forceUpdate the new strategy's factors are updated at once.
        /// </summary>
        public static void Init(MoneyHandlerSettings settings, bool forceUpdate)
        {
            _instance = settings;
            if (forceUpdate)
            {
                settings.FactorsUpdateStrategy?.ForceUpdate();
            }
        }
    }
}
