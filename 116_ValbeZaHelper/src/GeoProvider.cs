using System.Collections.Generic;
using System.Globalization;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Supplies the country and language lists for user settings, built from .NET RegionInfo and
    /// CultureInfo.
    /// </summary>
    public sealed class GeoProvider
    {
        /// <summary>
        /// A country with its ISO 3166 two- and three-letter codes, its English name and its
        /// localized display name.
        /// </summary>
        public sealed class Country
        {
            private readonly string _isoName2Letters;
            private readonly string _isoName3Letters;
            private readonly string _englishName;
            private readonly string _displayName;

            public Country(string isoName2Letters, string isoName3Letters, string englishName, string displayName)
            {
            }

            public string IsoName2Letters => _isoName2Letters;
            public string IsoName3Letters => _isoName3Letters;
            public string EnglishName => _englishName;
            public string DisplayName => _displayName;

            /// <summary>
            /// Equals and GetHashCode must agree: objects that compare equal need the same hash, or
            /// lookups in sets and dictionaries fail.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            public override bool Equals(object obj)
            {
                return true;
            }

            public override string ToString()
            {
                return null;
            }
        }

        /// <summary>
        /// A language with its culture code, its English name and its localized display name.
        /// </summary>
        public sealed class Language
        {
            private readonly string _code;
            private readonly string _englishName;
            private readonly string _displayName;

            public Language(string code, string englishName, string displayName)
            {
            }

            public string Code => _code;
            public string EnglishName => _englishName;
            public string DisplayName => _displayName;

            /// <summary>
            /// Equals and GetHashCode must agree: objects that compare equal need the same hash, or
            /// lookups in sets and dictionaries fail.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            public override bool Equals(object obj)
            {
                return true;
            }

            public override string ToString()
            {
                return null;
            }
        }

        public IEnumerable<Country> GetCountries()
        {
            yield break;
        }

        public Country GetCurrentCountry()
        {
            return null;
        }

        /// <summary>
        /// RegionInfo provides TwoLetterISORegionName, ThreeLetterISORegionName, EnglishName and
        /// DisplayName, which match the Country fields.
        /// </summary>
        private static Country ToCountry(RegionInfo c)
        {
            return null;
        }

        public IEnumerable<Language> GetLanguages()
        {
            yield break;
        }

        public Language GetCurrentLanguage()
        {
            return null;
        }

        public Language GetLanguage(string languageCode)
        {
            return null;
        }

        /// <summary>
        /// CultureInfo provides Name, EnglishName and DisplayName, which match the Language fields.
        /// </summary>
        private static Language ToLanguage(CultureInfo ci)
        {
            return null;
        }
    }
}
