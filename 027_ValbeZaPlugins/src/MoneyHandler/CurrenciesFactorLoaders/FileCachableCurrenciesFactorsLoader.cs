/*
 * Wraps another loader and fixes, at construction, the cache file path that the inherited file
 * read and write use.
 */
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public sealed class FileCachableCurrenciesFactorsLoader :
        FileCachableCurrenciesFactorsLoaderBase
    {
        private readonly string _cacheFilePath;

        public FileCachableCurrenciesFactorsLoader(ICurrenciesFactorsLoader loader, string cacheFilePath)
            : base(loader)
        {
            // The path is stored as given, with no check for null or for whether the file exists.
            _cacheFilePath = cacheFilePath;
        }

        protected override string GetCacheFilePath()
        {
            return _cacheFilePath;
        }
    }
}
