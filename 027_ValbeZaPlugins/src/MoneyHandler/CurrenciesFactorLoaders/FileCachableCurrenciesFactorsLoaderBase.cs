/*
 * Stores cached factor bytes in a single file whose path a subclass supplies, and creates the
 * containing folder when saving.
 */
using System.IO;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public abstract class FileCachableCurrenciesFactorsLoaderBase : CachableCurrenciesFactorsLoader
    {
        protected FileCachableCurrenciesFactorsLoaderBase(ICurrenciesFactorsLoader loader)
            : base(loader)
        {
        }

        protected override void SaveToFileCache(byte[] bytes)
        {
            var filePath = GetCacheFilePath();
            var directory = Path.GetDirectoryName(filePath);

            // File.WriteAllBytes fails if the folder is missing, so the folder is made first; an
            // existing cache file is overwritten.
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            File.WriteAllBytes(filePath, bytes);
        }

        protected override byte[] ReadFromFileCache()
        {
            var filePath = GetCacheFilePath();

            if (File.Exists(filePath))
                return File.ReadAllBytes(filePath);

            // Null, not an empty array, signals that no cache file exists yet.
            return null;
        }

        protected abstract string GetCacheFilePath();
    }
}
