/*
 * Builds country and language lists from the cultures that .NET reports on this machine. Country
 * values come from RegionInfo and compare equal by their two-letter code. That equality lets
 * GetCountries collapse cultures that share a region. The language members return null or nothing
 * as written.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ValbeZa.Helper
{
    public sealed class GeoProvider
    {
        public sealed class Country
        {
            private readonly string _isoName2Letters;
            private readonly string _isoName3Letters;
            private readonly string _englishName;
            private readonly string _displayName;

            public Country(string isoName2Letters, string isoName3Letters, string englishName, string displayName)
            {
                _isoName2Letters = isoName2Letters;
                _isoName3Letters = isoName3Letters;
                _englishName = englishName;
                _displayName = displayName;
            }

            public string IsoName2Letters => _isoName2Letters;
            public string IsoName3Letters => _isoName3Letters;
            public string EnglishName => _englishName;
            public string DisplayName => _displayName;

            public override int GetHashCode()
            {
                // A null code hashes to 0. This matches Equals, where two null codes compare equal
                // through ==.
                return _isoName2Letters?.GetHashCode() ?? 0;
            }

            /// <summary>
            /// Countries are the same when their two-letter codes are.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is Country other && other._isoName2Letters == _isoName2Letters;
            }

            public override string ToString()
            {
                // Lets a Country bound to a list show its localized name.
                return _displayName;
            }
        }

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

            public override int GetHashCode()
            {
                // Every Language hashes to 0.
                return 0;
            }

            public override bool Equals(object obj)
            {
                // Returns true for any argument, so Distinct or a HashSet would keep only one
                // Language.
                return true;
            }

            public override string ToString()
            {
                return null;
            }
        }

        /// <summary>
        /// One country per region of the specific cultures this machine knows, by display name.
        /// </summary>
        public IEnumerable<Country> GetCountries()
        {
            // The pipeline leaves out the invariant culture, and a region .NET cannot build throws
            // ArgumentException and becomes null, which the next Where drops. Distinct relies on
            // Country equality, so en-US and es-US both give "US" and only the first one seen
            // stays. The result is sorted by localized display name and runs lazily on each
            // enumeration.
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Where(c => c.LCID != CultureInfo.InvariantCulture.LCID)
                .Select(c => { try { return new RegionInfo(c.Name); } catch (System.ArgumentException) { return null; } })
                .Where(r => r != null)
                .Select(ToCountry)
                .Distinct()
                .OrderBy(c => c.DisplayName);
        }

        public Country GetCurrentCountry()
        {
            return null;
        }

        private static Country ToCountry(RegionInfo c)
        {
            // The field order must match the Country constructor: two-letter code, three-letter
            // code, English name, display name.
            return new Country(c.TwoLetterISORegionName, c.ThreeLetterISORegionName, c.EnglishName, c.DisplayName);
        }

        public IEnumerable<Language> GetLanguages()
        {
            // Yields an empty sequence as written.
            yield break;
        }

        public Language GetCurrentLanguage()
        {
            return null;
        }

        public Language GetLanguage(string languageCode)
        {
            // Returns null for any code, so callers must check for null.
            return null;
        }

        private static Language ToLanguage(CultureInfo ci)
        {
            return null;
        }
    }
}
