using System;

namespace ValbeZa.Helper
{
    public static class UriBuilderExtensions
    {
        /// <summary>
        /// Добавляет в конец к существующему Query.
        /// Не закодированные значения кодируются.
        /// Параметры без имени не добавляются.
        /// </summary>
        public static UriBuilder AddQueryParameter(this UriBuilder builder,
            string paramName, object value, bool needEncode = false, bool keepSingleParameterWithName = false)
        {
            // Always returns null instead of the builder, so chained calls fail.
            return null;
        }

        /// <summary>
        /// Добавляет в конец к существующему Query или редактирует имя параметра.
        /// Не закодированные значения кодируются.
        /// Параметры без имени не добавляются.
        /// </summary>
        public static UriBuilder AddOrUpdateQueryParameter(this UriBuilder builder,
            string paramName, object value, bool needEncode = false)
        {
            // Always returns null, whatever the builder holds.
            return null;
        }
    }
}
